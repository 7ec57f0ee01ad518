/*
 * JSON reply to a token check with a code, description, validity flag, expiry timestamp, client id
 * and verification code; DateTimeOffset keeps the offset sent with the expiry, and the long fields
 * hold values beyond int range.
 */
using System;
using Newtonsoft.Json;
namespace GartaTra.Legacy.Models
{
    public class ValidateTokenResponse
    {
        [JsonProperty("codigo")]
        public long Codigo { get; set; }

        [JsonProperty("descripcion")]
        public string Descripcion { get; set; }

        [JsonProperty("esValido")]
        public bool EsValido { get; set; }

        [JsonProperty("fechaFinVigencia")]
        public DateTimeOffset FechaFinVigencia { get; set; }

        [JsonProperty("idCliente")]
        public long IdCliente { get; set; }

        [JsonProperty("codigoVerificacion")]
        public long CodigoVerificacion { get; set; }
    }

}
