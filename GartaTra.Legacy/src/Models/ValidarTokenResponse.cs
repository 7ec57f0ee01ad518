/*
 * JSON reply to a token check: a numeric client id and a nested result whose code and message are
 * strings, so the code is compared as text.
 */
using Newtonsoft.Json;
namespace GartaTra.Legacy.Models
{
    public class ValidarTokenResponse
    {
        [JsonProperty("idCliente")]
        public int IdCliente { get; set; }

        [JsonProperty("respuesta")]
        public ValidarDatosRespuesta Respuesta { get; set; }

    }

    public class ValidarDatosRespuesta
    {
        [JsonProperty("codigo")]
        public string Codigo { get; set; }

        [JsonProperty("mensaje")]
        public string Mensaje { get; set; }
    }
}
