/*
 * Top-level result of a payment-status query, deserialized with Newtonsoft. The nested Cliente,
 * Corresponsal and Partida array are filled through their own JsonProperty maps. Nearly every
 * property is nullable, so keys missing from the JSON simply stay null.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models.ConsultaStatusPago
{
    public class ConsultaPagoResponse
    {
        [JsonProperty("id")]
        public string? Id { get; set; }
        /// <summary>
        /// The four fecha keys are DateTime?, so Newtonsoft must parse them as dates, and a value
        /// it cannot read fails the whole deserialization. Dates in Cliente and Partida stay
        /// strings instead.
        /// </summary>
        [JsonProperty("fechaCreacion")]
        public DateTime? FechaCreacion { get; set; }
        [JsonProperty("fechaOperacion")]
        public DateTime? FechaOperacion { get; set; }
        [JsonProperty("fechaAplicacion")]
        public DateTime? FechaAplicacion { get; set; }
        [JsonProperty("fechaActualizacion")]
        public DateTime? FechaActualizacion { get; set; }
        [JsonProperty("canal")]
        public string? Canal { get; set; }
        [JsonProperty("plataformaDestino")]
        public string? PlataformaDestino { get; set; }
        [JsonProperty("idPagoCorresponsal")]
        public string? IdPagoCorresponsal { get; set; }
        [JsonProperty("tipoReferencia")]
        public string? TipoReferencia { get; set; }
        [JsonProperty("referencia")]
        public string? Referencia { get; set; }
        [JsonProperty("idTransaccionMIDAS")]
        public string? IdTransaccionMIDAS { get; set; }
        [JsonProperty("tiempoVigencia")]
        public string? TiempoVigencia { get; set; }
        /// <summary>
        /// Vigente is a plain bool, so a missing key reads as false and can't be told apart from an
        /// explicit false.
        /// </summary>
        [JsonProperty("vigente")]
        public bool Vigente { get; set; }
        [JsonProperty("montoTotal")]
        public decimal? MontoTotal { get; set; }
        [JsonProperty("moneda")]
        public string? Moneda { get; set; }
        [JsonProperty("autorizacion")]
        public string? Autorizacion { get; set; }
        [JsonProperty("cliente")]
        public Cliente? Cliente { get; set; }
        [JsonProperty("corresponsal")]
        public Corresponsal? Corresponsal { get; set; }
        /// <summary>
        /// Partidas is null when the key is absent and an empty array when the JSON holds [], so
        /// callers must handle both cases.
        /// </summary>
        [JsonProperty("partidas")]
        public Partida[]? Partidas { get; set; }
        [JsonProperty("plataformaOrigen")]
        public string? PlataformaOrigen { get; set; }
        [JsonProperty("referenciaLarga")]
        public string? ReferenciaLarga { get; set; }
        [JsonProperty("metodo")]
        public string? Metodo { get; set; }
        [JsonProperty("tipoTransaccion")]
        public string? TipoTransaccion { get; set; }
        [JsonProperty("estadoMIT")]
        public string? EstadoMIT { get; set; }
        [JsonProperty("idTransaccion")]
        public string? IdTransaccion { get; set; }
        /// <summary>
        /// Typed as object, so Newtonsoft keeps whatever arrives: a JObject or JArray for
        /// structured values, or a plain CLR value for a primitive.
        /// </summary>
        [JsonProperty("infoCorresponsal")]
        public object? InfoCorresponsal { get; set; }
        [JsonProperty("estatus")]
        public string? Estatus { get; set; }
        [JsonProperty("estadoTransaccion")]
        public string? EstadoTransaccion { get; set; }
    }
}
