namespace GartaTra.Domain.Models.Firebase.RemoteConfig.Controls
{
    /// <summary>
    /// A span's text and look.
    /// </summary>
    public class SpanRemoteConfig
    {
        public string Text { get; set; }

        public string FontFamily { get; set; }

        public double FontSize { get; set; }

        public Color TextColor { get; set; }

        /// <summary>
        /// Null keeps the span's own line height.
        /// </summary>
        public double? LineHeight { get; set; }
    }
}
