/*
 * Code-behind for a XAML resource dictionary whose entries InitializeComponent loads.
 */
namespace GartaTra.UI.Resources
{
    public partial class SizeResource : global::Microsoft.Maui.Controls.ResourceDictionary
    {
        public SizeResource()
        {
            InitializeComponent();
        }
    }
}
