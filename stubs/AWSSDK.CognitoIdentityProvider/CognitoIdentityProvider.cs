// Stand-in for AWSSDK.CognitoIdentityProvider (Amazon Cognito user pools' client; not served here):
// only the client, ChallengeNameType and the model types AuthenticationRepository (GartaTra.Data) uses.
// The sign-in itself goes to the stand-in server: see CognitoAuthentication.cs.
using System.Net;
using Amazon.Runtime;

namespace Amazon.CognitoIdentityProvider
{
    public interface IAmazonCognitoIdentityProvider
    {
    }

    /// <summary>
    /// The service client. Credentials and region pick an Amazon endpoint, which the stand-in has
    /// none of: CognitoUser reaches the stand-in server itself.
    /// </summary>
    public class AmazonCognitoIdentityProviderClient : IAmazonCognitoIdentityProvider
    {
        public AmazonCognitoIdentityProviderClient(AWSCredentials credentials, RegionEndpoint region)
        {
        }
    }

    public class ChallengeNameType : ConstantClass
    {
        public static readonly ChallengeNameType NEW_PASSWORD_REQUIRED = new ChallengeNameType("NEW_PASSWORD_REQUIRED");

        public ChallengeNameType(string value) : base(value)
        {
        }
    }
}

namespace Amazon.CognitoIdentityProvider.Model
{
    public class AuthenticationResultType
    {
        public string AccessToken { get; set; }
    }

    /// <summary>The user pool has no user by that name.</summary>
    public class UserNotFoundException : AmazonServiceException
    {
        public UserNotFoundException(string message)
            : base(message, ErrorType.Sender, "UserNotFoundException", null, HttpStatusCode.BadRequest)
        {
        }
    }

    /// <summary>A wrong password, or a disabled user.</summary>
    public class NotAuthorizedException : AmazonServiceException
    {
        public NotAuthorizedException(string message)
            : base(message, ErrorType.Sender, "NotAuthorizedException", null, HttpStatusCode.BadRequest)
        {
        }
    }
}
