/*
 * Error detail with Spanish JSON field names mapped onto English properties; severidad is read as
 * a long, and the other fields as strings.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Models.GartaTraFase2
{
    public class ErrorGartaTraFase2
    {
        [JsonProperty("codigoError")]
        public string ErrorCode { get; set; }

        [JsonProperty("descripcionError")]
        public string ErrorDescription { get; set; }

        [JsonProperty("tipoError")]
        public string ErrorType { get; set; }

        [JsonProperty("severidad")]
        public long Severity { get; set; }
    }
}
