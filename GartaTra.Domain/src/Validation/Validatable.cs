using CommunityToolkit.Mvvm.ComponentModel;
using GartaTra.Validation.Interfaces;

namespace GartaTra.Validation
{
    /// <summary>
    /// A value with its rules. Validate runs them in the order added and keeps the first failure's
    /// message in Error.
    /// </summary>
    public partial class Validatable<T> : ObservableObject
    {
        [ObservableProperty]
        private T _value;

        [ObservableProperty]
        private bool _isValid = true;

        [ObservableProperty]
        private string _error;

        public List<IValidationRule<T>> Validations { get; } = [];

        public bool Validate()
        {
            Error = Validations.FirstOrDefault(rule => !rule.Check(Value))?.ValidationMessage;
            IsValid = Error is null;
            return IsValid;
        }
    }

    public static class Validator
    {
        public static Validatable<T> Build<T>() => new();
    }
}
