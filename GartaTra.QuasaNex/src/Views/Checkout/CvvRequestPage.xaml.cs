/*
 * Builds the CVV request page from XAML and binds it to the given view model, handing alert and
 * navigation services to the base page.
 */
using GartaTra.QuasaNex.ViewModels.Checkout;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Checkout;
using GartaTra.UI.Pages;
using GartaTra.UI.Resources.Strings;

namespace GartaTra.QuasaNex.Views.Checkout;

public partial class CvvRequestPage : PageRootEltenor
{
  public CvvRequestPage(ICvvRequestPageViewModel cvvRequestPageViewModel, IAlertService alertService, INavigationService navigationService)
    : base(alertService, navigationService)
  {
    InitializeComponent();

    // Assigned after InitializeComponent, so the elements it created inherit this view model as
    // binding context.
    BindingContext = cvvRequestPageViewModel;
  }
}
