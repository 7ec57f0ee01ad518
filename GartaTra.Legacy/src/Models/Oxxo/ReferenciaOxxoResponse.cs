using Newtonsoft.Json;

namespace GartaTra.Legacy.Models.Oxxo
{
    /// <summary>
    ///  Devuelve el código de barras para pago en ventanilla.
    /// </summary>
    public class ReferenciaOxxoResponse
    {
        /// <summary>
        /// Identificador del código de barras OXXO impreso.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Fecha de emisión del código de barras.
        /// </summary>
        [JsonProperty("fechaCreacion")]
        public DateTime FechaCreacion { get; set; }

        /// <summary>
        /// Plataforma que genera el código de barras.
        /// </summary>
        [JsonProperty("plataformaOrigen")]
        public string PlataformaOrigen { get; set; }

        /// <summary>
        /// Plataforma donde se realiza el cobro.
        /// </summary>
        [JsonProperty("plataformaDestino")]
        public string PlataformaDestino { get; set; }

        /// <summary>
        /// Marca si el código de barras es de un número de referencia inexistente por no 
        /// tener información asociada.
        /// </summary>
        [JsonProperty("tipoReferenciaInexistente")]
        public bool TipoReferenciaInexistente { get; set; }

        /// <summary>
        /// Kind of reference as sent by the server, kept as raw text with no conversion.
        /// </summary>
        [JsonProperty("tipoReferencia")]
        public string TipoReferencia { get; set; }

        /// <summary>
        /// Número de referencia.
        /// </summary>
        [JsonProperty("referencia")]
        public string Referencia { get; set; }

        /// <summary>
        /// Valor del boleto del código de barras.
        /// </summary>
        [JsonProperty("idTransaccionMIDAS")]
        public string IdTransaccionMIDAS { get; set; }

        /// <summary>
        /// Duración del código de barras.
        /// </summary>
        [JsonProperty("tiempoVigencia")]
        public string TiempoVigencia { get; set; }

        /// <summary>
        /// Indicador de la vigencia del código de barras. (true = Vigente, false = Expirado).
        /// </summary>
        [JsonProperty("vigente")]
        public bool Vigente { get; set; }

        /// <summary>
        /// Información para identificar al cliente.
        /// </summary>
        [JsonProperty("cliente")]
        public Cliente Cliente { get; set; }

        /// <summary>
        /// Listado de partidas a pagar con el código de barras.
        /// </summary>                
        [JsonProperty("partidas")]
        public Partida[] Partidas { get; set; }

        /// <summary>
        /// Cantidad total a pagar por todas las partidas del código de barras.
        /// </summary>
        [JsonIgnore]
        public decimal Total { get; set; }
    }
}
