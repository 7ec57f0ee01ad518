/*
 * Visual settings shared by input controls: colors for content, background, border and text, font
 * family and size, an overall Size, where the label sits, and how its text wraps or truncates.
 */
using GartaTra.UI.Enums;
using Microsoft.Maui;
using Microsoft.Maui.Graphics;

namespace GartaTra.UI.Inputs.Abstraction
{
    public interface IInputSettingsBase
    {
        Color Color { get; set; }
        Color BackgroundColor { get; set; }
        Color BorderColor { get; set; }
        double FontSize { get; set; }
        double Size { get; set; }
        Color TextColor { get; set; }
        string FontFamily { get; set; }
        LabelPosition LabelPosition { get; set; }
        LineBreakMode LineBreakMode { get; set; }
    }
}
