/*
 * Spacing and alignment settings for a button with both an icon and text. It does not extend
 * IButton.
 */
using Microsoft.Maui.Controls;

namespace GartaTra.UI.Buttons
{
    public interface IButtonTextIcon
    {
        double IconTextSpacing { get; set; }
        LayoutOptions VerticalAlignment { get; set; }
        LayoutOptions HorizontalAlignment { get; set; }
    }
}
