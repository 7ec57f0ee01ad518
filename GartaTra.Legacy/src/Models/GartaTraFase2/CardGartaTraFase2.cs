/*
 * Response envelope with a code and a message, carrying a single card in the JSON field named
 * object.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Models.GartaTraFase2
{
    public class CardGartaTraFase2
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("object")]
        public CardDetailGartaTraFase2 Card { get; set; }
    }
}
