/*
 * Builds the checkout page from XAML and binds it to the given view model; only the navigation
 * service reaches the base page.
 */
using GartaTra.QuasaNex.ViewModels.Checkout;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Checkout;
using GartaTra.UI.Pages;
using GartaTra.UI.Resources.Strings;

namespace GartaTra.QuasaNex.Views.Checkout;

public partial class CheckoutPage : PageRootEltenor
{
  public CheckoutPage(ICheckoutPageViewModel checkoutPageViewModel, INavigationService navigationService)
    : base(navigationService)
  {
    InitializeComponent();

    // Bindings declared in the XAML resolve against this view model once it is set.
    BindingContext = checkoutPageViewModel;
  }
}
