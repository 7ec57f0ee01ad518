/*
 * Requests an app access token from the customer-management server with the OAuth
 * client-credentials grant. It returns the token string or throws TokenGenerationException.
 * CustomerManagementApi hands GetToken to its HttpLoggingHandler.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using GartaTra.Data.Network.Utils;
using GartaTra.Domain.Exceptions;
using GartaTra.Domain.Interfaces.Network.Auth;
using GartaTra.Domain.Models.Network.Auth;
using Newtonsoft.Json;
using Refit;

namespace GartaTra.Data.Network.Auth
{
    public static class AuthEltenorV1
    {
        public static async Task<string> GetToken()
        {
            // A new HttpClient is built on every call. Unlike CustomerManagementApi's client, no
            // token function is passed to HttpLoggingHandler here.
            var oauthClient = RestService.For<IEltenorOauth>(
                new HttpClient(new HttpLoggingHandler())
                {
                    BaseAddress = new Uri(GartaTra.Domain.ServerUrl.Of("https://customer-management.example:8089"))
                });

            var response = await oauthClient.GetAppToken(new TokenRequest
            {
                ClientId = "CLIENT_ID",
                GrantType = "client_credentials",
                ClientSecret = "CLIENT_SECRET"
            });

            // A failed status and a successful body without an access token both raise the same
            // exception text, so the message cannot tell them apart.
            if (response.IsSuccessStatusCode)
            {
                var token = JsonConvert.DeserializeObject<TokenResponse>(await response.Content.ReadAsStringAsync());
                // The null-conditional also covers a body that deserializes to null.
                if (token?.AccessToken != null)
                {
                    return token.AccessToken;
                }

                throw new TokenGenerationException("Error generating a new token Api ELTENOR V1");
            }

            throw new TokenGenerationException("Error generating a new token Api ELTENOR V1");
        }
    }
}
