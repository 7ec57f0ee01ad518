using GartaTra.Validation.Interfaces;

namespace GartaTra.Validation.Rules
{
    /// <summary>
    /// Passes text from minLength to maxLength characters long, both included.
    /// </summary>
    public class LengthRule(int minLength, int maxLength) : IValidationRule<string>
    {
        public string ValidationMessage { get; set; }

        public bool Check(string value) => (value?.Length ?? 0) >= minLength && (value?.Length ?? 0) <= maxLength;
    }
}
