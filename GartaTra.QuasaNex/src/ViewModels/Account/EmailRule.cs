using System.Text.RegularExpressions;
using GartaTra.Validation.Interfaces;

namespace GartaTra.QuasaNex.ViewModels.Account;

/// <summary>
/// Passes an e-mail address: a name, an @ and a domain with a dot, with no spaces.
/// </summary>
public partial class EmailRule : IValidationRule<string>
{
    public string ValidationMessage { get; set; }

    public bool Check(string value) => value is not null && EmailRegex().IsMatch(value.Trim());

    [GeneratedRegex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$")]
    private static partial Regex EmailRegex();
}
