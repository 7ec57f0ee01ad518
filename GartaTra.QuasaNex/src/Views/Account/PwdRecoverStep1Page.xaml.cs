/*
 * Code-behind for the first password recovery page: passes alert and navigation services to its
 * base page and binds the injected view model.
 */
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Account;
using GartaTra.UI.Pages;
using Microsoft.Maui.Controls.Xaml;

namespace GartaTra.QuasaNex.Views.Account;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PwdRecoverStep1Page : PageRootEltenor
{
	public PwdRecoverStep1Page(IPwdRecoverStep1ViewModel viewModel,
		IAlertService alertService, INavigationService navigationService) : 
		base(alertService, navigationService)
	{
		// The binding context is set before the XAML loads, so its bindings find the view model as
		// they are created.
		BindingContext = viewModel;
		InitializeComponent();
	}
}
