/*
 * Reply that maps the JSON fields code, status and message to strings.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Models.Notifications
{
    public class TokenRegistryResponse
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
