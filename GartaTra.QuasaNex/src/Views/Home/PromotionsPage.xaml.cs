/*
 * Tab page that shows an injected view model. Its back-button handling matches the dashboard page:
 * go to the previous shell tab, otherwise use the default.
 */
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Home;
using GartaTra.UI.Pages;

namespace GartaTra.QuasaNex.Views.Home;
public partial class PromotionsPage : PageTabEltenor
{
	public PromotionsPage(IPromotionsPageViewModel promotionsPageViewModel, IAlertService alertService, INavigationService navigationService)
		: base(alertService, navigationService)
	{
		InitializeComponent();

		this.BindingContext = promotionsPageViewModel;
	}

	protected override bool OnBackButtonPressed()
	{
		var shell = Microsoft.Maui.Controls.Application.Current?.MainPage as AppShell;
		if (shell is not null)
		{
			// The shell's return value decides whether the back press counts as handled.
			return shell.NavigateBackToPreviousTab();
		}
		return base.OnBackButtonPressed();
	}
}
