using System.Text.RegularExpressions;
using GartaTra.UI.RegexConstants;
using GartaTra.Validation.Interfaces;

namespace GartaTra.QuasaNex.ViewModels.Account;

/// <summary>
/// Passes a new password that meets the four rules of the password check list (8 characters or
/// more, a digit, an uppercase letter, a special character) and has no spaces.
/// </summary>
public class PasswordRule : IValidationRule<string>
{
    private static readonly Regex Rules = new(
        PasswordRegexConstants.REGEX_MIN_CHARS + PasswordRegexConstants.REGEX_HAS_NUMBERS +
        PasswordRegexConstants.REGEX_HAS_UPPER_CHARS + PasswordRegexConstants.REGEX_HAS_SPECIAL_CHARS);

    public string ValidationMessage { get; set; }

    public bool Check(string value) => value is not null && !HasSpaces(value) && Rules.IsMatch(value);

    public static bool HasSpaces(string value) => value?.Any(char.IsWhiteSpace) ?? false;
}
