using System.Threading.Tasks;
using GartaTra.Domain.Interfaces.Sources;
using GartaTra.Domain.Interfaces.UseCases;

namespace GartaTra.UseCases.Authentication;

/// <summary>
/// A thin pass-through to the Cognito-backed authentication source.
/// </summary>
public class AuthenticationUseCases : IAuthenticationUseCases
{
    private readonly IAuthenticationSource _authenticationSource;

    public AuthenticationUseCases(IAuthenticationSource authenticationSource)
    {
        _authenticationSource = authenticationSource;
    }

    /// <summary>
    /// Envía las credenciales de un usuario para obtener la visión del sistema.
    /// </summary>
    /// <param name="email">El correo electrónico para obtener la cuenta de usuario.</param>
    /// <param name="auth">La respuesta encriptada similar a una contraseña.</param>
    /// <returns>Tupla con el resultado de cada método.</returns>
    public async Task<(bool, string, string)> AuthenticateUser(string email, string auth)
    {
        // The tuple comes back exactly as the source returns it. This method adds no validation or
        // error handling of its own.
        return await _authenticationSource.AuthenticateWithCognito(email, auth);
    }
}
