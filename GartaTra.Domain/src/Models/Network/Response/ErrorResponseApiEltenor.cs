using Newtonsoft.Json;

namespace GartaTra.Domain.Models.Network.Response
{
    /// <summary>
    /// The error body of the Eltenor services.
    /// </summary>
    public class ErrorResponseApiEltenor
    {
        [JsonProperty("descripcionError")]
        public string ErrorDescription { get; set; }
    }
}
