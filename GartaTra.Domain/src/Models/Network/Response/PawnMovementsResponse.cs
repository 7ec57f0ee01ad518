using Newtonsoft.Json;

namespace GartaTra.Domain.Models.Network.Response
{
    /// <summary>
    /// A client's payment transactions; each pays one or more pawns.
    /// </summary>
    public class PawnMovementsResponse
    {
        [JsonProperty("transacciones")]
        public TransactionsPawnMovementsResponse Transactions { get; set; }
    }

    public class TransactionsPawnMovementsResponse
    {
        [JsonProperty("transaccion")]
        public TransactionPawnMovementsResponse[] Transaction { get; set; }
    }

    public class TransactionPawnMovementsResponse
    {
        [JsonProperty("idTransaccion")]
        public string TransactionId { get; set; }

        [JsonProperty("numeroAutorizacion")]
        public string AuthorizationNumber { get; set; }

        [JsonProperty("estado")]
        public string Status { get; set; }

        [JsonProperty("fechaTransaccion")]
        public DateTime? TransactionDate { get; set; }

        /// <summary>
        /// True when a voucher can be downloaded for the transaction.
        /// </summary>
        [JsonProperty("aplicaImpresion")]
        public bool AppliesPrinting { get; set; }

        [JsonProperty("partidas")]
        public ItemsPawnDetailResponse Items { get; set; }
    }
}
