/*
 * Holds the client block of a payment-status result, with Newtonsoft mapping each camelCase key
 * onto a property through its JsonProperty attribute.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models.ConsultaStatusPago
{
    public class Cliente
    {
        /// <summary>
        /// This is a non-nullable int, so a missing key leaves 0 rather than null.
        /// </summary>
        [JsonProperty("idCliente")]
        public int IdCliente { get; set; }

        [JsonProperty("nombreCliente")]
        public string? NombreCliente { get; set; }

        [JsonProperty("tarjetaMonte")]
        public string? TarjetaMonte { get; set; }

        [JsonProperty("saldoPendiente")]
        public decimal? SaldoPendiente { get; set; }

        /// <summary>
        /// This date stays a raw string and is never parsed.
        /// </summary>
        [JsonProperty("fechaUltimaTrasaccion")]
        public string? FechaUltimaTrasaccion { get; set; }

        [JsonProperty("ultimaOperacion")]
        public string? UltimaOperacion { get; set; }

        [JsonProperty("clabe")]
        public string? Clabe { get; set; }
    }
}
