using Refit;

namespace GartaTra.Domain.Models.Network.Auth
{
    /// <summary>
    /// A client-credentials token request, sent as OAuth form fields.
    /// </summary>
    public class TokenRequest
    {
        [AliasAs("grant_type")]
        public string GrantType { get; set; }

        [AliasAs("client_id")]
        public string ClientId { get; set; }

        [AliasAs("client_secret")]
        public string ClientSecret { get; set; }
    }
}
