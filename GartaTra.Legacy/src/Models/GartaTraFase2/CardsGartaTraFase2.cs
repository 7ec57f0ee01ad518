/*
 * Same envelope as CardGartaTraFase2, except that its object field holds a list of cards.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Models.GartaTraFase2
{
    public class CardsGartaTraFase2
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("object")]
        public List<CardDetailGartaTraFase2> Cards { get; set; }
    }
}
