/*
 * Label subclass whose XAML markup is loaded by the generated InitializeComponent call.
 */
using Microsoft.Maui.Controls.Xaml;
namespace GartaTra.UI.Entries.Components
{
    public partial class TitleView : Microsoft.Maui.Controls.Label
    {
        public TitleView()
        {
            InitializeComponent();
        }
    }
}
