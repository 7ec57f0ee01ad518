namespace GartaTra.UI.Resources.Styles {
    
    
    /// <summary>
    /// BorderStyles
    /// </summary>
    public partial class BorderStyles : global::Microsoft.Maui.Controls.ResourceDictionary {
        
        public BorderStyles() {
            this.InitializeComponent();
        }
    }
}
