/*
 * Profile tab page that takes an injected view model as its binding context and passes the alert
 * and navigation services to the PageTabEltenor base.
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
public partial class MyProfilePage : PageTabEltenor
{
    public MyProfilePage(
		IMyProfilePageViewModel myProfilePageViewModel,
		IAlertService alertService,
		INavigationService navigationService) 
	: base(alertService, navigationService)
    {
        // This is assigned ahead of InitializeComponent so the XAML elements inherit this view
        // model when they are created.
        BindingContext = myProfilePageViewModel;
        InitializeComponent();
                
    }
    protected override bool OnBackButtonPressed()
    {
        // Back goes to the previous tab through the shell, and its return value tells the platform
        // whether the press was handled.
        if (Application.Current?.MainPage is AppShell appShell)
            return appShell.NavigateBackToPreviousTab();

        return base.OnBackButtonPressed();
    }
}
