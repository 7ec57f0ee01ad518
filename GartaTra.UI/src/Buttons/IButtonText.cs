/*
 * Adds text settings to IButton: the content, its color, font family and size, decorations such as
 * underline or strikethrough, and the text's vertical and horizontal layout options.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace GartaTra.UI.Buttons
{
    public interface IButtonText : IButton
    {
        string Text { get; set; }
        Color TextColor { get; set; }
        string FontFamily { get; set; }
        double FontSize { get; set; }
        LayoutOptions TextVerticalOptions { get; set; }
        LayoutOptions TextHorizontalOptions { get; set; }
        TextDecorations TextDecorations { get; set; }
    }
}
