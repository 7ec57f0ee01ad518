/*
 * Popup contract whose content is a single settable Body view.
 */
using Microsoft.Maui.Controls;

namespace GartaTra.UI.Popups
{
    public interface IPopup
    {
        View Body { get; set; }
    }
}
