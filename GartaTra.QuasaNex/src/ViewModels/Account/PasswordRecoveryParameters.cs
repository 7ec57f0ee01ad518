using GartaTra.Domain.Interfaces.ViewModels;

namespace GartaTra.QuasaNex.ViewModels.Account;

/// <summary>
/// What a password recovery step hands to the next: the account's e-mail, the last digits of the
/// phone the code went to and, once checked, the code itself.
/// </summary>
public class PasswordRecoveryParameters : IParameters
{
    public required string Email { get; set; }
    public string PhoneEnding { get; set; }
    public string Code { get; set; }
}
