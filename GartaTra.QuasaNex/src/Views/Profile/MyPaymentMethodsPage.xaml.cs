/*
 * Tab page bound to an injected view model, with back presses stepping to the previous tab when an
 * AppShell hosts the app.
 */
using GartaTra.Domain.Interfaces.ViewModels.Profile;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.QuasaNex.ViewModels.Profile;
using GartaTra.UI.Pages;
using GartaTra.UI.Views.General;
using GartaTra.QuasaNex.Views.Profile.ContentViews;
using Microsoft.Maui.Controls.Xaml;

namespace GartaTra.QuasaNex.Views.Profile;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class MyPaymentMethodsPage : PageTabEltenor
{
    public MyPaymentMethodsPage(
		IMyPaymentMethodsPageViewModel myPaymentMethodsPageViewModel,
		IAlertService alertService,
		INavigationService navigationService) 
	: base(alertService, navigationService)
    {
        // This is set before InitializeComponent so the elements it builds inherit the view model
        // as their binding context.
        BindingContext = myPaymentMethodsPageViewModel;
        InitializeComponent();

    }
    protected override bool OnBackButtonPressed()
    {
        // With no current application, or a main page that is not an AppShell, the default back
        // handling applies.
        if (Application.Current?.MainPage is AppShell appShell)
            return appShell.NavigateBackToPreviousTab();

        return base.OnBackButtonPressed();
    }
}
