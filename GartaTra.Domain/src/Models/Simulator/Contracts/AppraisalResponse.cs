using Newtonsoft.Json;

namespace GartaTra.Domain.Models.Simulator.Contracts
{
    /// <summary>
    /// Answer of the appraisal and of the offers call, which share one shape: the current values
    /// of the item, the offers made on them and the folio of the simulation.
    /// </summary>
    public class AppraisalResponse
    {
        [JsonProperty("valoresActuales")]
        public CurrentValues CurrentValues { get; set; }

        [JsonProperty("ofertas")]
        public Offer[] Offers { get; set; }

        [JsonProperty("folio")]
        public string Folio { get; set; }
    }

    public class CurrentValues
    {
        [JsonProperty("valorReferencia")]
        public AmountCurrency ReferenceValue { get; set; }

        /// <summary>
        /// When present, it is the amount the offers are asked for; otherwise ReferenceValue is.
        /// </summary>
        [JsonProperty("prestamoAutorizado")]
        public AmountCurrency AuthorizedLoan { get; set; }

        [JsonProperty("avaluo")]
        public AmountCurrency Appraisal { get; set; }
    }

    /// <summary>
    /// An amount; the appraisal value carries its figure in "avaluo".
    /// </summary>
    public class AmountCurrency
    {
        [JsonProperty("valor")]
        public decimal? Value { get; set; }

        [JsonProperty("avaluo")]
        public decimal? Appraisal { get; set; }
    }

    public class Offer
    {
        [JsonProperty("ofertasRecomendaciones")]
        public OfferRecommendation OfferRecommendation { get; set; }
    }

    public class OfferRecommendation
    {
        [JsonProperty("ofertasBase")]
        public BaseOffer BaseOffer { get; set; }
    }

    public class BaseOffer
    {
        [JsonProperty("tipoProducto")]
        public string ProductType { get; set; }

        [JsonProperty("montoPrestamo")]
        public LoanAmount LoanAmount { get; set; }

        [JsonProperty("tasaInteres")]
        public decimal InterestRate { get; set; }

        /// <summary>
        /// Months to pay the loan off.
        /// </summary>
        [JsonProperty("plazoDesempenio")]
        public decimal PerformanceTerm { get; set; }

        [JsonProperty("numeroRefrendos")]
        public int EndorsementsNumber { get; set; }

        [JsonProperty("totalPagar")]
        public decimal TotalPay { get; set; }

        [JsonProperty("interesMensual")]
        public decimal MonthlyInterest { get; set; }
    }

    public class LoanAmount
    {
        [JsonProperty("montoBase")]
        public decimal BaseAmount { get; set; }
    }
}
