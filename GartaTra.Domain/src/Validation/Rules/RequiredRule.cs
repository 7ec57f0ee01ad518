using GartaTra.Validation.Interfaces;

namespace GartaTra.Validation.Rules
{
    /// <summary>
    /// Fails on null, and on text that is empty or only spaces.
    /// </summary>
    public class RequiredRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value) => value is string text ? !string.IsNullOrWhiteSpace(text) : value is not null;
    }
}
