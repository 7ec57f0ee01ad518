/*
 * Maps the payment execution reply: a messageResponse block, a url, the transaction id, and an
 * error code, description, type and severity. IdTransaccion is a string under the same
 * idTransaccion key that FinalizePaymentTransactionRequest and TransactionRequest send.
 */
namespace GartaTra.Legacy.Services.Models
{

    public class ExecutePaymentTransactionResponse
    {
        [Newtonsoft.Json.JsonProperty("messageResponse")]
        public MessageResponse MessageResponse { get; set; }

        [Newtonsoft.Json.JsonProperty("url")]
        public string URL { get; set; }

        [Newtonsoft.Json.JsonProperty("idTransaccion")]
        public string IdTransaccion { get; set; }

        [Newtonsoft.Json.JsonProperty("codigoError")]
        public string CodigoError { get; set; }

        [Newtonsoft.Json.JsonProperty("descripcionError")]
        public string DescripcionError { get; set; }

        [Newtonsoft.Json.JsonProperty("tipoError")]
        public string TipoError { get; set; }

        [Newtonsoft.Json.JsonProperty("severidad")]
        public int Severidad { get; set; }
    }



}
