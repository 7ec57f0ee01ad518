namespace GartaTra.Validation.Interfaces
{
    /// <summary>
    /// A rule a value must pass; ValidationMessage is shown when it fails.
    /// </summary>
    public interface IValidationRule<T>
    {
        string ValidationMessage { get; set; }

        bool Check(T value);
    }
}
