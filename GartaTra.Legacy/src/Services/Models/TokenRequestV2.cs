/*
 * Token request whose Refit AliasAs attributes rename the fields of a form-encoded body; Usuario
 * is sent as username.
 */
using Refit;

namespace GartaTra.Legacy.Services.Models
{
    public class TokenRequestV2
    {
        [AliasAs("grant_type")]
        public string GrantType { get; set; }

        [AliasAs("scope")]
        public string Scope { get; set; }

        [AliasAs("username")]
        public string Usuario { get; set; }

        [AliasAs("password")]
        public string Password { get; set; }
    }
}
