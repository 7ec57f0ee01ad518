/*
 * Tab page that shows an injected view model and sends the hardware back press to the previous
 * shell tab when it can.
 */
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Home;
using GartaTra.UI.Pages;

namespace GartaTra.QuasaNex.Views.Home;
public partial class DashboardPage : PageTabEltenor
{
	public DashboardPage(IDashboardPageViewModel dashboardPageViewModel, IAlertService alertService, INavigationService navigationService)
		: base(alertService, navigationService)
	{
		InitializeComponent();

		this.BindingContext = dashboardPageViewModel;
	}

	protected override bool OnBackButtonPressed()
	{
		var shell = Microsoft.Maui.Controls.Application.Current?.MainPage as AppShell;
		if (shell is not null)
		{
			return shell.NavigateBackToPreviousTab();
		}
		// Reached when the main page is not an AppShell or Application.Current is null, so the
		// base page's default back handling applies.
		return base.OnBackButtonPressed();
	}
}
