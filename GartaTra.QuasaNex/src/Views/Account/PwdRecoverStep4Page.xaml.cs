/*
 * Code-behind for a page that uses its injected view model as binding context and passes the alert
 * and navigation services to its base page.
 */
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Account;
using GartaTra.UI.Pages;

namespace GartaTra.QuasaNex.Views.Account;

public partial class PwdRecoverStep4Page : PageRootEltenor
{
    #region CONSTRUCTOR
    public PwdRecoverStep4Page(IPwdRecoverStep4ViewModel viewModel, IAlertService alertService, INavigationService navigationService)
        : base(alertService, navigationService)
    {
        // Assigned before InitializeComponent so bindings in the loaded markup resolve against the
        // view model as they are created.
        BindingContext = viewModel;
        InitializeComponent();
    }
    #endregion
}
