/*
 * Token response mapping the standard OAuth field names. expires_in is a string here, so it must
 * be parsed before computing an expiry.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models
{
    public class TokenResponseV2
    {
        [JsonProperty(PropertyName = "expires_in")]
        public string ExpiresIn { get; set; }

        [JsonProperty(PropertyName = "token_type")]
        public string TokenType { get; set; }

        [JsonProperty(PropertyName = "refresh_token")]
        public string RefreshToken { get; set; }

        [JsonProperty(PropertyName = "access_token")]
        public string AccessToken { get; set; }
    }
}
