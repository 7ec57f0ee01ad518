using GartaTra.Domain.Interfaces.ViewModels.Simulator.Payment;
using GartaTra.QuasaNex.ViewModels.Simulator.Payment;
using GartaTra.UI.Pages;

namespace GartaTra.QuasaNex.Views.Simulator.Payment;

/// <summary>
/// The loan plans offered for the jewel, coins or watch simulated.
/// </summary>
public partial class PaymentSchemePage : PageRootEltenor
{
    public PaymentSchemePage(IPaymentSchemePageViewModel paymentSchemePageViewModel)
    {
        InitializeComponent();
        BindingContext = paymentSchemePageViewModel;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        (BindingContext as PaymentSchemePageViewModel)?.SetAlertContent(Content);
    }
}
