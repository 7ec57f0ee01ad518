/*
 * Reads only access_token from the OAuth token endpoint's JSON reply.
 */
using Newtonsoft.Json;

namespace GartaTra.Domain.Models.Network.Auth
{
    public class TokenResponse
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
    }
}
