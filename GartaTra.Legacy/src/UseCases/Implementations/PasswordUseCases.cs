using System.Threading.Tasks;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.Legacy.UseCases.Contracts;

namespace GartaTra.Legacy.UseCases.Implementations;

/// <summary>
/// Verification-code steps of password recovery, through IApiManager: find the client's phone
/// and card by e-mail, have a code generated, send it by SMS and check the one typed back. Each
/// result starts with a success flag; the last string is the message to show when it is false.
/// </summary>
public class PasswordUseCases : IPasswordUseCases
{
    private readonly IApiManager _apiManager = DependencyService.Get<IApiManager>();

    /// <summary>
    /// A code counts only when the service marks it valid and, given idClient, it was issued to
    /// that client.
    /// </summary>
    public async Task<(bool, string)> ValidateCode(string code, int? idClient = default)
    {
        var (result, error) = await _apiManager.ValidateTokenAsync(code);
        if (error is not null)
            return (false, error.Description);

        if (result is { EsValido: true } && (idClient is null || result.IdCliente == idClient))
            return (true, null);

        return (false, result?.Descripcion);
    }

    /// <summary>
    /// On success the second value is the generated code, to be sent with SendNewSms.
    /// </summary>
    public async Task<(bool, string, string)> GenerateNewCode(string credentialNo, string phone)
    {
        var (result, error) = await _apiManager.GenerateCode(credentialNo, phone);
        if (error is not null)
            return (false, null, error.Description);

        if (result?.VerificationCode is { } verificationCode)
            return (true, verificationCode.ToString(), null);

        return (false, null, result?.Description);
    }

    public async Task<(bool, string)> SendNewSms(string code, string phone, bool isRecoverPassword = false)
    {
        var (result, error) = await _apiManager.SendSMS(phone, code, isRecoverPassword);
        if (error is not null)
            return (false, error.Description);

        return (result is not null, result?.Description);
    }

    /// <summary>
    /// On success the values are the client's mobile phone and Monte card number.
    /// </summary>
    public async Task<(bool, string, string, string)> GetPhoneAndNoCredential(string email)
    {
        var (result, error) = await _apiManager.GetUserData(email);
        if (error is not null)
            return (false, null, null, error.Description);

        var client = result?.Cliente;
        if (string.IsNullOrEmpty(client?.TelefonoCelular) || string.IsNullOrEmpty(client.TarjetaMonte))
            return (false, null, null, null);

        return (true, client.TelefonoCelular, client.TarjetaMonte, null);
    }
}
