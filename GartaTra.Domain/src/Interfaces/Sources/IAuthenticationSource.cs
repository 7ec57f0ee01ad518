namespace GartaTra.Domain.Interfaces.Sources
{
    public interface IAuthenticationSource
    {
        /// <summary>
        /// (success, access token, Spanish error message); exactly one of token or message is set.
        /// </summary>
        Task<(bool, string, string)> AuthenticateWithCognito(string email, string auth);
    }
}
