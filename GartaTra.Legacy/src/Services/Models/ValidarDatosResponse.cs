/*
 * Data validation reply holding the client's registration state and numeric id, plus the shared
 * ValidarDatosRespuesta code and message.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models
{
    public class ValidarDatosResponse
    {
        [JsonProperty("cliente")]
        public ValidarDatosCliente Cliente {get; set; }

        [JsonProperty("respuesta")]
        public ValidarDatosRespuesta Respuesta { get; set; }
    }

    public class ValidarDatosCliente
    {
        [JsonProperty("estadoRegistro")]
        public string EstadoRegistro { get; set; }

        [JsonProperty("idCliente")]
        public int IdCliente { get; set; }
    }
}
