/*
 * Page constructed with a view model and services: it hands the services to its base page and
 * binds its XAML to the view model.
 */
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Account;
using GartaTra.UI.Pages;

namespace GartaTra.QuasaNex.Views.Account
{
    public partial class PwdRecoverStep3Page : PageRootEltenor
    {
        public PwdRecoverStep3Page(IPwdRecoverStep3ViewModel viewModel, IAlertService alertService,
             INavigationService navigationService)
            : base(alertService, navigationService)
        {
            // The context is set before the XAML loads, so its bindings resolve against the view
            // model as soon as they are created.
            this.BindingContext = viewModel;
            InitializeComponent();
        }
    }
}
