/*
 * Requests receipts by sending the same PartidasPayments array used for payment execution plus an
 * idTransaccion wrapper. The reply reuses Comprobantes, so it has the same recibo list shape as
 * the voucher download reply.
 */
namespace GartaTra.Legacy.Services.Models
{
    public class GetTransactionReceiptRequest
    {
        [Newtonsoft.Json.JsonProperty("partidas")]
        public PartidasPayments[] Partidas { get; set; }

        [Newtonsoft.Json.JsonProperty("transaccion")]
        public TransactionRequest Transaccion { get; set; }
    }

    public class TransactionRequest
    {
        [Newtonsoft.Json.JsonProperty("idTransaccion")]
        public string IdTransaccion { get; set; }
    }

    public class GetTransactionReceiptResponse
    {
        [Newtonsoft.Json.JsonProperty("comprobantes")]
        public Comprobantes Comprobantes { get; set; }
    }

    

}
