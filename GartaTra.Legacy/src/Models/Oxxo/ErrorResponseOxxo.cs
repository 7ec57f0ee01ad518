/*
 * Newtonsoft shape of an error body carrying a folio, a state and a description, all as plain
 * strings.
 */
using Newtonsoft.Json;
namespace GartaTra.Legacy.Models.Oxxo
{
    public class ErrorResponseOxxo
    {
        [JsonProperty("folio")]
        public string Folio { get; set; }

        [JsonProperty("estado")]
        public string Estado { get; set; }

        [JsonProperty("descripcion")]
        public string Descripcion { get; set; }
    }
}
