using GartaTra.Domain.Models.Network.Request;
using GartaTra.Domain.Models.Network.Response;
using Refit;

namespace GartaTra.Domain.Interfaces.Network.CustomerManagement
{
    /// <summary>
    /// Customer lookups and password changes; each call returns the response or the error.
    /// </summary>
    public interface ICustomerManagementApi
    {
        /// <summary>
        /// The e-mail's client; only its id is certain to be filled.
        /// </summary>
        Task<(UserDataResponseApiEltenor, ErrorResponseApiEltenor)> GetUserDataByEmail(string email, string cognitoSession);

        Task<(UserDataResponseApiEltenor, ErrorResponseApiEltenor)> GetUserDataByIdClient(string idClient);

        Task<(ChangePasswordResponseApiEltenor, ErrorResponseApiEltenor)> ChangePassword(string email, string oldPassword, string newPassword);
    }

    /// <summary>
    /// The raw Refit calls behind ICustomerManagementApi; the responses are returned unparsed.
    /// </summary>
    public interface ICustomerManagementApiDefinitions
    {
        /// <summary>
        /// The headers carry the e-mail and the Cognito session ("email", "tokenCognito").
        /// </summary>
        [Post("/customers/v1/search/email")]
        Task<HttpResponseMessage> GetUserDataByEmail(UserDataRequestByEmailApiEltenor request, [HeaderCollection] IDictionary<string, string> headers);

        [Post("/customers/v1/search/id")]
        Task<HttpResponseMessage> GetUserDataByIdClient(UserDataRequestByIdClientApiEltenor request);

        [Put("/customers/v1/password")]
        Task<HttpResponseMessage> ChangePassword(ChangePasswordRequestApiEltenor request);
    }
}
