/*
 * Shows a checkout page bound to the injected view model, with a web view that loads a script
 * producing a fingerprint token. When the page appears, the view model is given a delegate that
 * runs that script on demand, so it can only request the token after the page has appeared.
 */
using GartaTra.QuasaNex.ViewModels.Checkout;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Checkout;
using GartaTra.Domain.Models.Firebase.RemoteConfig.Views;
using GartaTra.Legacy.Controls;
using GartaTra.UI.Pages;

namespace GartaTra.QuasaNex.Views.Checkout;

public partial class PaymentMethodPage : PageRootEltenor
{
    private readonly PaymentMethodPageViewModel? _vm;

    public OxxoPaymentReferenceRemoteConfig? OxxoRemoteConfig { get => (OxxoPaymentReferenceRemoteConfig?)GetValue(OxxoRemoteConfigProperty); set => SetValue(OxxoRemoteConfigProperty, value); }

    public static readonly BindableProperty OxxoRemoteConfigProperty = BindableProperty.Create(nameof(OxxoRemoteConfig), typeof(OxxoPaymentReferenceRemoteConfig), typeof(PaymentMethodPage), null, BindingMode.OneWay);

    public PaymentMethodPage(IPaymentMethodPageViewModel paymentMethodPageViewModel, IAlertService alertService, INavigationService navigationService) : base(alertService, navigationService)
    {
        BindingContext = paymentMethodPageViewModel;
        // This stays null if a different view model implementation is injected, and then
        // OnAppearing skips the web view setup.
        _vm = paymentMethodPageViewModel as PaymentMethodPageViewModel;
        InitializeComponent();
    }

    async Task<string> GetBayonetFingerprint() => await BayonetWebView.EvaluateJavaScriptAsync("getBayonetToken();");
    protected override void OnAppearing()
    {
        base.OnAppearing();

        // Checking Source stops later appearances from reloading the script page and reassigning
        // the delegate.
        if (_vm != null && BayonetWebView.Source == null)
            MainThread.BeginInvokeOnMainThread(() =>
            {
                BayonetWebView.Source = new BayonetHtmlWebSource("YOUR_BAYONET_API_KEY").HtmlWebViewSource;

                _vm.GetBayonetFingerprint = GetBayonetFingerprint;
            });
    }
}
