/*
 * Holds the error body of the payment-status query as three nullable strings, and any key absent
 * from the JSON leaves its property null.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models.ConsultaStatusPago
{
    public class ConsultaPagoError
    {
        [JsonProperty("id")]
        public string? Id { get; set; }

        [JsonProperty("estado")]
        public string? Estado { get; set; }

        [JsonProperty("descripcion")]
        public string? Descripcion { get; set; }
    }
}
