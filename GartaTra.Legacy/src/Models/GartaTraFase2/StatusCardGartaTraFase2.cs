/*
 * Card status entry with a numeric id plus short and full descriptions, read from the card's
 * estatus field.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Models.GartaTraFase2
{
    public class StatusCardGartaTraFase2
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("descripcionCorta")]
        public string ShortDescription { get; set; }

        [JsonProperty("descripcion")]
        public string Description { get; set; }
    }
}
