/*
 * Holds one line item of a payment, one for each element of the partidas array. Amounts are bound
 * as decimal?, identifiers as int or int?, and dates as plain strings.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models.ConsultaStatusPago
{
    public class Partida
    {
        /// <summary>
        /// IdPartida is a non-nullable int, so a missing key gives 0 and an explicit JSON null
        /// throws during deserialization.
        /// </summary>
        [JsonProperty("idPartida")]
        public int IdPartida { get; set; }

        [JsonProperty("operacion")]
        public string? Operacion { get; set; }

        [JsonProperty("concepto")]
        public string? Concepto { get; set; }

        [JsonProperty("importeMinimo")]
        public decimal? ImporteMinimo { get; set; }

        [JsonProperty("importeMaximo")]
        public decimal? ImporteMaximo { get; set; }

        /// <summary>
        /// TipoContrato is a plain string and Contrato is a nested object under a separate key, so
        /// the two are filled independently.
        /// </summary>
        [JsonProperty("tipoContrato")]
        public string? TipoContrato { get; set; }

        [JsonProperty("contrato")]
        public Contrato? Contrato { get; set; }

        [JsonProperty("importe")]
        public decimal? Importe { get; set; }

        /// <summary>
        /// This is int? here but a string in Corresponsal, so a non-integer value that binds there
        /// fails here.
        /// </summary>
        [JsonProperty("idOperacion")]
        public int? IdOperacion { get; set; }

        [JsonProperty("sucursalOperacion")]
        public string? SucursalOperacion { get; set; }

        [JsonProperty("operacionAbr")]
        public string? OperacionAbr { get; set; }

        [JsonProperty("estadoPrenda")]
        public string? EstadoPrenda { get; set; }

        [JsonProperty("estadoCaja")]
        public string? EstadoCaja { get; set; }

        /// <summary>
        /// These dates are kept as strings and never parsed.
        /// </summary>
        [JsonProperty("fechaIngresoDeposito")]
        public string? FechaIngresoDeposito { get; set; }

        [JsonProperty("fechaComercializacion")]
        public string? FechaComercializacion { get; set; }

        [JsonProperty("ramo")]
        public string? Ramo { get; set; }

        [JsonProperty("subramo")]
        public string? Subramo { get; set; }

        [JsonProperty("sucursal")]
        public int? Sucursal { get; set; }

        [JsonProperty("importeTransaccion")]
        public decimal? ImporteTransaccion { get; set; }
    }
}
