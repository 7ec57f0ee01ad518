/*
 * Builds the anti-fraud validation page from XAML and binds it to the given view model, handing
 * alert and navigation services to the base page.
 */
using GartaTra.QuasaNex.ViewModels.Checkout;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Checkout;
using GartaTra.UI.Pages;

namespace GartaTra.QuasaNex.Views.Checkout;

public partial class AntiFraudValidationPage : PageRootEltenor
{
  public AntiFraudValidationPage(IAntiFraudValidationPageViewModel antiFraudValidationPageViewModel, IAlertService alertService, INavigationService navigationService)
    : base(alertService, navigationService)
  {
    InitializeComponent();

    // Set after InitializeComponent so the created elements inherit this view model for their
    // bindings.
    BindingContext = antiFraudValidationPageViewModel;
  }
}
