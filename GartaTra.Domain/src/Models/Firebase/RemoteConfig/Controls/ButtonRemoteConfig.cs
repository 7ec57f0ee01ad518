/*
 * Plain data holder for one button's remote-configured text, font family, size, and text and
 * background colors.
 */
namespace GartaTra.Domain.Models.Firebase.RemoteConfig.Controls
{
    /// <summary>
    /// A button's text and look.
    /// </summary>
    public class ButtonRemoteConfig
    {
        public string Text { get; set; }

        public string FontFamily { get; set; }

        public double FontSize { get; set; }

        public Color TextColor { get; set; }

        public Color BackgroundColor { get; set; }
    }
}
