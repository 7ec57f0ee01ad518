/*
 * Code-behind for an alert view defined in XAML and built on BaseAlertEltenor.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using GartaTra.UI.Resources.Styles;

namespace GartaTra.UI.Alerts;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SnackBarEltenor : BaseAlertEltenor
{    
    public SnackBarEltenor()
    {
        // Builds the view's content from its XAML markup.
        InitializeComponent();
	}

}
