/*
 * Valuation reply read with Newtonsoft. It holds ValoresActuales, a ReferenciasAvaluo array,
 * AvaluoComplementario and an Ofertas array. Each Ofertas entry wraps an OfertasBase through
 * OfertasRecomendaciones, and OfertasBase carries the MontoPrestamo amounts, rates, terms and
 * totals. Every figure in ValoresActuales is a MontoMoneda pairing a currency string with
 * decimals.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models
{
    public class AvaluoResponse
    {
        [JsonProperty("personaJuridica")]
        public string? PersonaJuridica { get; set; }

        [JsonProperty("tipoAvaluo")]
        public string? TipoAvaluo { get; set; }

        [JsonProperty("valoresActuales")]
        public ValoresActuales ValoresActuales { get; set; }

        [JsonProperty("guidAvaluo")]
        public string? GuidAvaluo { get; set; }

        [JsonProperty("referenciasAvaluo")]
        public ReferenciasAvaluo[] ReferenciasAvaluo { get; set; }

        [JsonProperty("avaluoComplementario")]
        public AvaluoComplementario AvaluoComplementario { get; set; }

        /// <summary>
        /// Each element nests two levels, Ofertas then OfertasRecomendaciones, before reaching the
        /// OfertasBase fields. Any level is null if the reply omits it.
        /// </summary>
        [JsonProperty("ofertas")]
        public Ofertas[] Ofertas { get; set; }

        /// <summary>
        /// Plain int: a missing idCliente reads as 0, and a JSON null here makes Newtonsoft throw.
        /// </summary>
        [JsonProperty("idCliente")]
        public int IdCliente { get; set; }

        [JsonProperty("folio")]
        public string? Folio { get; set; }
    }

    public class Ofertas
    {
        [JsonProperty("ofertasRecomendaciones")]
        public OfertasRecomendaciones OfertasRecomendaciones { get; set; }
    }

    public class OfertasRecomendaciones
    {
        [JsonProperty("ofertasBase")]
        public OfertasBase OfertasBase { get; set; }
    }

    public class OfertasBase
    {
        [JsonProperty("tipoProducto")]
        public string? TipoProducto { get; set; }

        [JsonProperty("descripcionOferta")]
        public string? DescripcionOferta { get; set; }

        [JsonProperty("montoPrestamo")]
        public MontoPrestamo MontoPrestamo { get; set; }

        /// <summary>
        /// Rates and the CatAnual, CatMensual and CatDiario figures are decimals kept as received.
        /// Nothing here derives one from another.
        /// </summary>
        [JsonProperty("tasaInteres")]
        public decimal TasaInteres { get; set; }

        [JsonProperty("plazoDesempenio")]
        public decimal PlazoDesempenio { get; set; }

        /// <summary>
        /// PlazoRefrendo and NumeroRefrendos are ints, while PlazoDesempenio above is a decimal.
        /// </summary>
        [JsonProperty("plazoRefrendo")]
        public int PlazoRefrendo { get; set; }

        [JsonProperty("numeroRefrendos")]
        public int NumeroRefrendos { get; set; }

        [JsonProperty("tipoPeriodo")]
        public string? TipoPeriodo { get; set; }

        [JsonProperty("catAnual")]
        public decimal CatAnual { get; set; }

        [JsonProperty("catMensual")]
        public decimal CatMensual { get; set; }

        [JsonProperty("catDiario")]
        public decimal CatDiario { get; set; }

        [JsonProperty("aforoActual")]
        public decimal AforoActual { get; set; }

        [JsonProperty("guidOfertaBase")]
        public string? GuidOfertaBase { get; set; }

        [JsonProperty("totalPagar")]
        public decimal TotalPagar { get; set; }

        [JsonProperty("interesMensual")]
        public decimal InteresMensual { get; set; }
    }

    public class ValoresActuales
    {
        /// <summary>
        /// Kept as a string, so no date parsing happens on read. FechaActualizacionReferencia is
        /// handled the same way.
        /// </summary>
        [JsonProperty("fechaValor")]
        public string? FechaValor { get; set; }

        [JsonProperty("precioMetal")]
        public MontoMoneda PrecioMetal { get; set; }

        [JsonProperty("valorMonte")]
        public MontoMoneda ValorMonte { get; set; }

        [JsonProperty("valorComercial")]
        public MontoMoneda ValorComercial { get; set; }

        [JsonProperty("valorReferencia")]
        public MontoMoneda ValorReferencia { get; set; }

        [JsonProperty("prestamoAutorizado")]
        public MontoMoneda PrestamoAutorizado { get; set; }

        [JsonProperty("importeGramo")]
        public MontoMoneda ImporteGramo { get; set; }

        [JsonProperty("avaluo")]
        public MontoMoneda Avaluo { get; set; }
    }

    /// <summary>
    /// Each ValoresActuales field is its own MontoMoneda, so a reply can state a different currency
    /// for each figure.
    /// </summary>
    public class MontoMoneda
    {
        [JsonProperty("moneda")]
        public string? Moneda { get; set; }

        [JsonProperty("valor")]
        public decimal Valor { get; set; }

        [JsonProperty("avaluo")]
        public decimal Avaluo { get; set; }
    }

    public class AvaluoComplementario
    {
        [JsonProperty("habilitado")]
        public bool Habilitado { get; set; }

        /// <summary>
        /// The range bounds arrive as strings and need parsing before any numeric comparison.
        /// </summary>
        [JsonProperty("rangoInferior")]
        public string? RangoInferior { get; set; }

        [JsonProperty("rangoSuperior")]
        public string? RangoSuperior { get; set; }
    }

    /// <summary>
    /// Nothing in this model checks that MontoBase lies between MontoMinimo and MontoMaximo.
    /// </summary>
    public class MontoPrestamo
    {
        [JsonProperty("montoMinimo")]
        public decimal MontoMinimo { get; set; }

        [JsonProperty("montoMaximo")]
        public decimal MontoMaximo { get; set; }

        [JsonProperty("montoBase")]
        public decimal MontoBase { get; set; }
    }

    public class ReferenciasAvaluo
    {
        [JsonProperty("fuenteReferencia")]
        public string? FuenteReferencia { get; set; }

        [JsonProperty("fechaActualizacionReferencia")]
        public string? FechaActualizacionReferencia { get; set; }
    }
}
