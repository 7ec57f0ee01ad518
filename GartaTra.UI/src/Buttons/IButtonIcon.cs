/*
 * Adds icon settings to IButton: the glyph string, the font it is drawn in, its color and size,
 * and its vertical and horizontal layout options.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace GartaTra.UI.Buttons
{
    public interface IButtonIcon : IButton
    {
        string Icon { get; set; }
        Color IconColor { get; set; }
        string IconFont { get; set; }
        double IconSize { get; set; }
        LayoutOptions IconVerticalOptions { get; set; }
        LayoutOptions IconHorizontalOptions { get; set; }
    }
}
