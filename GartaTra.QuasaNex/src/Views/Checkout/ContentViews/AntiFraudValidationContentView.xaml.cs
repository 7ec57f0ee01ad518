/*
 * Code-behind whose constructor only builds the view from its XAML markup.
 */
using GartaTra.QuasaNex.ViewModels.Checkout;

namespace GartaTra.QuasaNex.Views.Checkout.ContentViews;

public partial class AntiFraudValidationContentView : ContentView
{
    public AntiFraudValidationContentView()
    {
        // Without this call, the controls declared in XAML are never created.
        this.InitializeComponent();
    }
}
