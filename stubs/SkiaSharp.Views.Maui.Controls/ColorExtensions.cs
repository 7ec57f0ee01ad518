// Stands in for SkiaSharp.Views.Maui's Color.ToSKColor: a MAUI colour as a Skia colour.
namespace SkiaSharp.Views.Maui;

public static class ColorExtensions
{
    public static SKColor ToSKColor(this Color color) =>
        new(ToByte(color.Red), ToByte(color.Green), ToByte(color.Blue), ToByte(color.Alpha));

    static byte ToByte(float component) => (byte)Math.Round(Math.Clamp(component, 0f, 1f) * 255);
}
