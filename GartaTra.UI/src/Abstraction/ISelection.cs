/*
 * Contract for a clickable item with a value and selected and disabled flags.
 */
namespace GartaTra.UI.Abstraction
{
    public interface ISelection
    {
        object Value { get; set; }
        bool IsSelected { get; set; }
        bool IsDisabled { get; set; }

        event EventHandler Clicked;
    }
}
