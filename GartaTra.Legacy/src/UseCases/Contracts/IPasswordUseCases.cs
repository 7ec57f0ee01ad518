/*
 * Declares password and verification-code use cases. Each async call returns a success flag first,
 * followed by one or more strings.
 */
using System.Threading.Tasks;

namespace GartaTra.Legacy.UseCases.Contracts;

public interface IPasswordUseCases
{
    Task<(bool, string)> ValidateCode(string code, int? idClient = default);
    Task<(bool, string, string)> GenerateNewCode(string credentialNo, string phone);
    Task<(bool, string)> SendNewSms(string code, string phone, bool isRecoverPassword = false);
    Task<(bool, string, string, string)> GetPhoneAndNoCredential(string email);
}
