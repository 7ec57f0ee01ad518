/*
 * Declares a Refit client that requests an application token and returns the raw HTTP response.
 */
using GartaTra.Legacy.Services.Models;
using Refit;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace GartaTra.Legacy.Services.Contracts;


/// <summary>
/// This interface-level header gives every method a form-encoded content type, which matches the
/// UrlEncoded token request body.
/// </summary>
[Headers("Content-Type: application/x-www-form-urlencoded")]
public interface IOauthV2
{
    [Post("/ELTENOR/oauth2/v1")]
    Task<HttpResponseMessage> GetAppTokenV1(
        [Body(BodySerializationMethod.UrlEncoded)] TokenRequestV2 requestToken, 
        [HeaderCollection] IDictionary<string, string> headers
    );
}
