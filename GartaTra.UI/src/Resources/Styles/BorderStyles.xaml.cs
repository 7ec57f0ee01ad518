namespace GartaTra.UI.Resources.Styles {
    
    
    /// <summary>
    /// BorderStyles
    /// </summary>
    public partial class BorderStyles : global::Microsoft.Maui.Controls.ResourceDictionary {
        
        public BorderStyles() {
            this.InitializeComponent();
        }

        /// <summary>
        /// An expanded section's header border takes the primary stroke; a collapsed one the standard grey.
        /// </summary>
        public static void SetActiveHeaderBorderStyle(global::CommunityToolkit.Maui.Views.Expander expander)
        {
            if (expander?.Header is global::Microsoft.Maui.Controls.Border header
                && global::Microsoft.Maui.Controls.Application.Current?.Resources.TryGetValue(expander.IsExpanded ? "PrimaryHue" : "Gray300", out var stroke) == true
                && stroke is global::Microsoft.Maui.Graphics.Color color)
                header.Stroke = color;
        }
    }
}
