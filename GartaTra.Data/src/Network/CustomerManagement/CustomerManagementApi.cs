/*
 * Wraps the customer-management REST endpoints. The constructor builds a Refit client into
 * Definitions. Each public method then builds its request and passes the call to BaseApi's
 * ExecuteRequest, which yields a pair of success response and error response. The overrides give
 * BaseApi the base address, a retry count of 2 and a timeout value of 60.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using GartaTra.Data.Network.Utils;
using GartaTra.Domain.Interfaces.Network.CustomerManagement;
using GartaTra.Domain.Models.Network.Request;
using GartaTra.Domain.Models.Network.Response;
using Refit;

namespace GartaTra.Data.Network.CustomerManagement
{
    public class CustomerManagementApi : BaseApi<ICustomerManagementApiDefinitions>, ICustomerManagementApi
    {
        /// <summary>
        /// This is the same address AuthEltenorV1 requests tokens from, so the token and the data
        /// calls go to one server.
        /// </summary>
        protected override string UrlBase() => GartaTra.Domain.ServerUrl.Of("https://customer-management.example:8089");

        protected override int ValueRetryCount() => 2;

        protected override int ValueTimeOut() => 60;

        public CustomerManagementApi()
        {
            // Each request goes through HttpLoggingHandler with AuthEltenorV1.GetToken, so a token
            // request may run before the call itself.
            Definitions = RestService.For<ICustomerManagementApiDefinitions>(
                new HttpClient(new HttpLoggingHandler(Auth.AuthEltenorV1.GetToken))
                {
                    BaseAddress = new Uri(UrlBase())
                },
                new RefitSettings(new NewtonsoftJsonContentSerializer()));
        }

        /// <summary>
        /// The email is sent twice: once in the request body, and once as a key/value pair together
        /// with the Cognito session token.
        /// </summary>
        public async Task<(UserDataResponseApiEltenor, ErrorResponseApiEltenor)> GetUserDataByEmail(string email, string cognitoSession)
            => await ExecuteRequest<UserDataResponseApiEltenor, ErrorResponseApiEltenor>(
                Definitions?.GetUserDataByEmail(
                    new UserDataRequestByEmailApiEltenor(email),
                    new Dictionary<string, string>
                    {
                        { "email", email },
                        { "tokenCognito", cognitoSession }
                    }));

        /// <summary>
        /// This returns ExecuteRequest's task directly instead of awaiting it, and the caller gets
        /// the same result.
        /// </summary>
        public Task<(UserDataResponseApiEltenor, ErrorResponseApiEltenor)> GetUserDataByIdClient(string idClient)
            => ExecuteRequest<UserDataResponseApiEltenor, ErrorResponseApiEltenor>(
                Definitions?.GetUserDataByIdClient(
                    new UserDataRequestByIdClientApiEltenor(idClient)));

        /// <summary>
        /// The email is sent as UserName in the change-password request.
        /// </summary>
        public Task<(ChangePasswordResponseApiEltenor, ErrorResponseApiEltenor)> ChangePassword(string email, string oldPassword, string newPassword)
            => ExecuteRequest<ChangePasswordResponseApiEltenor, ErrorResponseApiEltenor>(
                Definitions?.ChangePassword(new ChangePasswordRequestApiEltenor
                {
                    UserName = email,
                    OldPassword = oldPassword,
                    NewPassword = newPassword
                }));

    }
}
