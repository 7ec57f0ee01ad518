/*
 * Reply to a restart request holding the last digits of a phone number plus a code and a message.
 * ValidarDatosRespuesta is also reused by ValidarDatosResponse.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models
{
    public class SolicitudReinicioResponse
    {
        [JsonProperty("telefono")]
        public SolicitudReinicioTelefono Telefono { get; set; }

        [JsonProperty("respuesta")]
        public ValidarDatosRespuesta Respuesta { get; set; }
    }

    public class SolicitudReinicioTelefono
    {
        [JsonProperty("ultimosDigitos")]
        public string UltimosDigitos { get; set; }
    }

    public class ValidarDatosRespuesta
    {
        [JsonProperty("codigo")]
        public string Codigo { get; set; }

        [JsonProperty("mensaje")]
        public string Mensaje { get; set; }
    }
}
