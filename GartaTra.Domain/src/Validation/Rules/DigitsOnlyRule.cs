using GartaTra.Validation.Interfaces;

namespace GartaTra.Validation.Rules
{
    /// <summary>
    /// Passes text made only of the digits 0-9 (empty text passes; RequiredRule catches it).
    /// </summary>
    public class DigitsOnlyRule : IValidationRule<string>
    {
        public string ValidationMessage { get; set; }

        public bool Check(string value) => value is null || value.All(char.IsAsciiDigit);
    }
}
