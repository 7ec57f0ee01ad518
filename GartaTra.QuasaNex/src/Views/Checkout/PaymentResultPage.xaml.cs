/*
 * Builds the checkout payment result page by loading its XAML layout, binding it to an injected
 * view model, and passing alert and navigation services to the base page.
 */
using GartaTra.QuasaNex.Views.Checkout.ContentViews;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Checkout;
using GartaTra.UI.Pages;
using GartaTra.UI.Views.General;

namespace GartaTra.QuasaNex.Views.Checkout;

public partial class PaymentResultPage : PageRootEltenor
{
    public PaymentResultPage(IPaymentResultPageViewModel paymentResultPageViewModel, IAlertService alertService,
        INavigationService navigationService) : base(alertService, navigationService)
    {
        InitializeComponent();
        // Bindings declared in the page's XAML resolve against this view model.
        BindingContext = paymentResultPageViewModel;
    }
}
