/*
 * Charge request body with a token, payment method, decimal amount, currency, optional
 * description, device session id and redirect URL. It also carries a nested CargoClientePayments
 * block with IdOpenpay, Nombre, Apellidos and Correo.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models
{
    public class CargoPayments
    {
        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("metodoPago")]
        public string MetodoPago { get; set; }

        /// <summary>
        /// Decimal, written as a JSON number, and an unset amount goes out as 0.
        /// </summary>
        [JsonProperty("monto")]
        public decimal Monto { get; set; }

        [JsonProperty("tipoMoneda")]
        public string TipoMoneda { get; set; }

        [JsonProperty("descripcion")]
        public string? Descripcion { get; set; }

        [JsonProperty("idSesionDispositivo")]
        public string IdSesionDispositivo { get; set; }

        [JsonProperty("urlRedireccionamiento")]
        public string UrlRedireccionamiento { get; set; }

        [JsonProperty("cliente")]
        public CargoClientePayments Cliente { get; set; }
    }

    public class CargoClientePayments
    {
        [JsonProperty("idOpenpay")]
        public string IdOpenpay { get; set; }

        [JsonProperty("nombre")]
        public string Nombre { get; set; }

        /// <summary>
        /// Only Apellidos, Correo and Descripcion are nullable-annotated, so they may be sent as
        /// null.
        /// </summary>
        [JsonProperty("apellidos")]
        public string? Apellidos { get; set; }

        [JsonProperty("correo")]
        public string? Correo { get; set; }
    }
}
