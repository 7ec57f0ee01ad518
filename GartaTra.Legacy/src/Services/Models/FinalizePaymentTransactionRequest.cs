/*
 * Pairs the body of the finalize call with its reply. The body holds a transaction id and an email
 * address under idTransaccion and correo. The reply brings back a messageResponse block, an
 * authorization number, an idTransaccionELTENOR string and an error message.
 */
namespace GartaTra.Legacy.Services.Models
{

    public class FinalizePaymentTransactionRequest
    {
        [Newtonsoft.Json.JsonProperty("idTransaccion")]
        public string IdTransaccion { get; set; }

        [Newtonsoft.Json.JsonProperty("correo")]
        public string Correo { get; set; }
    }

    public class FinalizePaymentTransactionResponse
    {
        [Newtonsoft.Json.JsonProperty("messageResponse")]
        public MessageResponse MessageResponse { get; set; }

        [Newtonsoft.Json.JsonProperty("numAutorizacion")]
        public string NumAutorizacion { get; set; }

        /// <summary>
        /// The C# name differs in casing from the JSON key "idTransaccionELTENOR"; the attribute keeps
        /// them mapped.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("idTransaccionELTENOR")]
        public string IdTransaccionEltenor { get; set; }

        /// <summary>
        /// ErrorMessage is a plain string, separate from the codigo and Descripcion inside
        /// MessageResponse.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("errorMessage")]
        public string ErrorMessage { get; set; }
    }

}
