using Newtonsoft.Json;

namespace GartaTra.Legacy.Models
{
    /// <summary>
    /// Error body of the gateway and catalog services, read when a call answers with a non-2xx
    /// status; the keys are the ones ExecutePaymentTransactionResponse carries for its own errors.
    /// </summary>
    public class GenericErrorResponse
    {
        [JsonProperty("codigoError")]
        public string ErrorCode { get; set; }

        [JsonProperty("descripcionError")]
        public string Description { get; set; }
    }
}
