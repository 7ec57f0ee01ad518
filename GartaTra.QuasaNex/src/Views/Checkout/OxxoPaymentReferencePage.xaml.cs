/*
 * Shows the OXXO payment reference page, binding the view model it is given after the XAML is
 * built and passing the alert and navigation services to the base page.
 */
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Checkout;
using GartaTra.UI.Pages;

namespace GartaTra.QuasaNex.Views.Checkout;

public partial class OxxoPaymentReferencePage : PageRootEltenor
{
    public OxxoPaymentReferencePage(IOxxoPaymentReferencePageViewModel oxxoPaymentReferencePageViewModel, IAlertService alertService, INavigationService navigationService) : base(alertService, navigationService)
    {
        InitializeComponent();
        BindingContext = oxxoPaymentReferencePageViewModel;
    }
}
