using Newtonsoft.Json;

namespace GartaTra.Domain.Models.Network.Response
{
    /// <summary>
    /// The error body of the content site (WordPress REST errors carry code, message and data).
    /// </summary>
    public class ErrorResponseWordPress
    {
        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
