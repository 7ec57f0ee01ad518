/*
 * Settings tab page with the same wiring: the injected view model is the binding context, and the
 * services go to the PageTabEltenor base.
 */
using GartaTra.Domain.Interfaces.ViewModels.Profile;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.QuasaNex.ViewModels.Profile;
using GartaTra.UI.Pages;
using GartaTra.UI.Views.General;
using GartaTra.QuasaNex.Views.Profile.ContentViews;

namespace GartaTra.QuasaNex.Views.Profile;

public partial class ProfileSettingsPage : PageTabEltenor
{
    public ProfileSettingsPage(
		IProfileSettingsPageViewModel profileSettingsPageViewModel,
		IAlertService alertService,
		INavigationService navigationService) 
	: base(alertService, navigationService)
    {
        // This precedes InitializeComponent so the created elements inherit this binding context
        // at once.
        BindingContext = profileSettingsPageViewModel;
        InitializeComponent();

    }
    protected override bool OnBackButtonPressed()
    {
        // Without an AppShell as the main page, the base page's back handling is used instead.
        if (Application.Current?.MainPage is AppShell appShell)
            return appShell.NavigateBackToPreviousTab();

        return base.OnBackButtonPressed();
    }
}
