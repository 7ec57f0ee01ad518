/*
 * Shows a checkout page whose web view, on first appearance, loads a Bayonet HTML source and gives
 * the view model a delegate that runs a script there to read a token.
 */
using GartaTra.QuasaNex.Views.Checkout.ContentViews;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Checkout;
using GartaTra.Legacy.Controls;
using GartaTra.UI.Pages;

namespace GartaTra.QuasaNex.Views.Checkout;

public partial class NewPaymentMethodPage : PageRootEltenor
{
    public NewPaymentMethodPage(INewPaymentMethodPageViewModel newPaymentMethodPageViewModel, IAlertService alertService, INavigationService navigationService) : base(alertService, navigationService)
    {
        BindingContext = newPaymentMethodPageViewModel;
        InitializeComponent();
    }

    async Task<String> GetBayonetFingerprint()
    {
        return await BayonetWebView.EvaluateJavaScriptAsync("getBayonetToken();");
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        // A null source marks the first appearance, so later appearances keep the loaded page and
        // delegate.
        if (BayonetWebView.Source == null)
        {
            // Only this concrete view model gets the delegate; any other binding context leaves
            // the web view empty.
            if (BindingContext is QuasaNex.ViewModels.Checkout.NewPaymentMethodPageViewModel vm)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    BayonetWebView.Source = new BayonetHtmlWebSource("YOUR_BAYONET_API_KEY").HtmlWebViewSource;
                    vm.GetBayonetFingerprint = GetBayonetFingerprint;
                });
            }
        }
    }
}
