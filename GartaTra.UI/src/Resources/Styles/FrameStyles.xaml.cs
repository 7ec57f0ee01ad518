/*
 * Code-behind for a MAUI resource dictionary whose entries come from its paired XAML.
 */
namespace GartaTra.UI.Resources.Styles {
    public partial class FrameStyles : Microsoft.Maui
        .Controls.ResourceDictionary {
        public FrameStyles() {
            // Loads those XAML-declared entries; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
