namespace GartaTra.Domain.Models.Firebase.RemoteConfig.Controls
{
    /// <summary>
    /// A label's text and look; colors are written as in XAML ("#RRGGBB" or a color name).
    /// </summary>
    public class LabelRemoteConfig
    {
        public string Text { get; set; }

        public TextType TextType { get; set; }

        public string FontFamily { get; set; }

        public double FontSize { get; set; }

        public Color TextColor { get; set; }

        public TextAlignment HorizontalTextAlignment { get; set; }

        public TextAlignment VerticalTextAlignment { get; set; }

        /// <summary>
        /// Null keeps the label's own line height.
        /// </summary>
        public double? LineHeight { get; set; }
    }
}
