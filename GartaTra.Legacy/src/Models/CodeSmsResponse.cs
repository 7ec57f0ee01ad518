/*
 * Newtonsoft JSON shape of a reply with a code, description, verification code and response text;
 * both numeric fields are nullable, so absent keys leave them null.
 */
using Newtonsoft.Json;
namespace GartaTra.Legacy.Models
{
    public class CodeSmsResponse
    {
        [JsonProperty("codigo")]
        public int? Code { get; set; }

        [JsonProperty("descripcion")]
        public string Description { get; set; }

        [JsonProperty("codigoVerificacion")]
        public int? VerificationCode { get; set; }

        [JsonProperty("respuesta")]
        public string Response { get; set; }
    }
}
