using Newtonsoft.Json;

namespace GartaTra.Domain.Models.Network.Response
{
    /// <summary>
    /// The answer to a password change; code "0" means it was changed.
    /// </summary>
    public class ChangePasswordResponseApiEltenor
    {
        [JsonProperty("respuesta")]
        public ResponseApiEltenor Response { get; set; }
    }

    public class ResponseApiEltenor
    {
        [JsonProperty("codigo")]
        public string Code { get; set; }

        [JsonProperty("mensaje")]
        public string Message { get; set; }
    }
}
