/*
 * Four kinds of alert. A field of this type that is never set reads as Informative, the zero
 * value.
 */
namespace GartaTra.UI.Enums
{
    public enum AlertType
    {
        Informative,
        Success,
        Error,
        Warning
    }
}
