using GartaTra.Validation.Rules;

namespace GartaTra.Validation.Extensions
{
    public static class ValidatableExtensions
    {
        /// <summary>
        /// Adds a RequiredRule with the message, and returns the same validatable.
        /// </summary>
        public static Validatable<T> IsRequired<T>(this Validatable<T> validatable, string message)
        {
            validatable.Validations.Add(new RequiredRule<T> { ValidationMessage = message });
            return validatable;
        }
    }
}
