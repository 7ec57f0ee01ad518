using GartaTra.Domain.Interfaces.ViewModels;

namespace GartaTra.QuasaNex.ViewModels.Account;

/// <summary>
/// What a password recovery step hands to the next: the account's e-mail, the phone and Monte card
/// the code goes to and, once checked, the code itself.
/// </summary>
public class PasswordRecoveryParameters : IParameters
{
    public required string Email { get; set; }
    public string Phone { get; set; }
    public string NoCredential { get; set; }
    public string Code { get; set; }
}
