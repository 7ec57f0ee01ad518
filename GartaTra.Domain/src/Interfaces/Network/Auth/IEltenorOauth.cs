using GartaTra.Domain.Models.Network.Auth;
using Refit;

namespace GartaTra.Domain.Interfaces.Network.Auth
{
    /// <summary>
    /// OAuth of customer management; the token request is sent as form fields.
    /// </summary>
    public interface IEltenorOauth
    {
        [Post("/oauth/v1/token")]
        Task<HttpResponseMessage> GetAppToken([Body(BodySerializationMethod.UrlEncoded)] TokenRequest request);
    }
}
