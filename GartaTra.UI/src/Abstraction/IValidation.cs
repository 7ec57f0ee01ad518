/*
 * A single rule that accepts or rejects an untyped value and carries a message text.
 */
namespace GartaTra.UI.Abstraction
{
    public interface IValidation
    {
        string Message { get; }

        bool Validate(object value);
    }
}
