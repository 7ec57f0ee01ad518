/*
 * Signs a user in to a Cognito user pool with SRP and returns a tuple of success flag, access
 * token and user-facing message. AuthenticateWithCognito runs the flow through GetAuthFlow and
 * treats a new-password challenge as a failure. On any exception it reports the error to crash
 * reporting and turns the exception text into a Spanish message through GetErrorMessage.
 */
using System;
using System.Threading.Tasks;
using Amazon;
using Amazon.CognitoIdentityProvider;
using Amazon.CognitoIdentityProvider.Model;
using Amazon.Extensions.CognitoAuthentication;
using Microsoft.Maui.Controls;
using GartaTra.Domain.Interfaces.DependencyServices.Firebase;
using GartaTra.Domain.Interfaces.Sources;

namespace GartaTra.Data.Authentication
{
    public class AuthenticationRepository : IAuthenticationSource
    {
        public async Task<(bool, string, string)> AuthenticateWithCognito(string email, string auth)
        {
            try
            {
                var authFlowResponse = await GetAuthFlow(email, auth);
                // A NEW_PASSWORD_REQUIRED challenge means sign-in stopped at that challenge, so
                // the generic error is returned instead of reading a token.
                if (authFlowResponse.ChallengeName == ChallengeNameType.NEW_PASSWORD_REQUIRED)
                {
                    return (false, null, "Se ha producido un error de autenticación. Por favor, inténtalo de nuevo más tarde.");
                }
                else
                {
                    // The tuple order is (success, access token, error message), and the message
                    // is null on success.
                    return (true, authFlowResponse.AuthenticationResult.AccessToken, null);
                }
            }
            catch (Exception e)
            {
                var error = GetErrorMessage(e.Message);
                // The null-conditional call skips reporting when no crash reporter is registered,
                // and the error tuple is still returned.
                DependencyService.Get<IFirebaseCrashReporting>()?.Report(e);
                return (false, null, error);
            }
        }

        private static string GetErrorMessage(string exceptionMessage)
        {
            // The exception text must match exactly, so any other wording falls through to the
            // generic retry message. For example, "User does not exist." maps to the message
            // saying the email does not exist.
            return exceptionMessage switch
            {
                "User is disabled." => "El usuario está deshabilitado.",
                "User does not exist." => "El correo electrónico no existe.",
                "Incorrect username or password." => "Correo electrónico o contraseña incorrectos.",
                _ => "Se ha producido un error de autenticación. Por favor, inténtalo de nuevo más tarde."
            };
        }

        private static async Task<AuthFlowResponse> GetAuthFlow(string email, string auth)
        {
            var region = RegionEndpoint.GetBySystemName("us-east-1");
            // Anonymous credentials are used because an SRP user-pool sign-in needs no AWS
            // signing.
            var cognitoClient = new AmazonCognitoIdentityProviderClient(new Amazon.Runtime.AnonymousAWSCredentials(), region);
            var cognitoUserPool = new CognitoUserPool("USER_POOL_ID", "APP_CLIENT_ID", cognitoClient);
            var cognitoUser = new CognitoUser(email, "APP_CLIENT_ID", cognitoUserPool, cognitoClient);

            return await cognitoUser.StartWithSrpAuthAsync(new InitiateSrpAuthRequest
            {
                Password = auth
            });
        }
    }
}
