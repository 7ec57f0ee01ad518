/*
 * Shows the second password recovery step, binding to the injected view model and handing alert
 * and navigation services to the base page.
 */
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Account;
using GartaTra.UI.Pages;

namespace GartaTra.QuasaNex.Views.Account;

public partial class PwdRecoverStep2Page : PageRootEltenor
{
    public PwdRecoverStep2Page (IPwdRecoverStep2ViewModel viewModel, IAlertService alertService, INavigationService navigationService)
    : base(alertService, navigationService)
    {
        // Set before InitializeComponent, so the XAML bindings find the view model as soon as they
        // are created.
        BindingContext = viewModel;
        InitializeComponent();
    }   
}
