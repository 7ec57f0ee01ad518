/*
 * Envelope shaped like the card responses, whose object field carries an ErrorGartaTraFase2 detail
 * instead of card data.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Models.GartaTraFase2
{
    public class ErrorRequestGartaTraFase2
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("object")]
        public ErrorGartaTraFase2 Object { get; set; }
    }
}
