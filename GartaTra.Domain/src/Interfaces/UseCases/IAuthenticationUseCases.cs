namespace GartaTra.Domain.Interfaces.UseCases
{
    public interface IAuthenticationUseCases
    {
        /// <summary>
        /// Signs the user in: (success, access token, Spanish error message).
        /// </summary>
        Task<(bool, string, string)> AuthenticateUser(string email, string auth);
    }
}
