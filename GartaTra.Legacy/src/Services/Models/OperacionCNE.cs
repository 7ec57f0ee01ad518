/*
 * Holds an operation id and type under the same two keys that OperacionPayments uses.
 */
namespace GartaTra.Legacy.Services.Models
{
    public class OperacionCNE
    {
        [Newtonsoft.Json.JsonProperty("idOperacion")]
        public int IdOperacion { get; set; }

        [Newtonsoft.Json.JsonProperty("tipoOperacion")]
        public string TipoOperacion { get; set; }
    }
}
