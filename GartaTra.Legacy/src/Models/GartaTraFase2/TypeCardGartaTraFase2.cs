/*
 * Same shape as StatusCardGartaTraFase2, and used for both the tipo and tipoTarjeta fields of a
 * card.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Models.GartaTraFase2
{
    public class TypeCardGartaTraFase2
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("descripcionCorta")]
        public string ShortDescription { get; set; }

        [JsonProperty("descripcion")]
        public string Description { get; set; }
    }
}
