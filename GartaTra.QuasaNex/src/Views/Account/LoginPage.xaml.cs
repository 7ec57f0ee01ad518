/*
 * Login page that binds its injected view model, builds the layout, then reads the new-version
 * remote setting; when that setting defines a login update button, _updateButton takes it and is
 * shown only for an optional update.
 */
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Account;
using GartaTra.Domain.Models.Firebase.RemoteConfig.Settings;
using Microsoft.Maui.Controls;
using GartaTra.QuasaNex.Services;
using GartaTra.UI.Extensions;
using GartaTra.UI.Pages;

namespace GartaTra.QuasaNex.Views.Account
{
    public partial class LoginPage : PageRootEltenor
    {
        public LoginPage(ILoginPageViewModel loginPageViewModel, 
                        IAlertService alertService,  
                        INavigationService navigationService) : base(alertService, navigationService)   
        {
            /*-Configuración del ViewModel-*/
            BindingContext = loginPageViewModel;                                                        //Establece el ViewModel como el contexto de enlace de datos.

            InitializeComponent();
            // Runs after InitializeComponent so that _updateButton exists; the returned task is
            // not awaited, so the constructor returns before the setting loads.
            SettingFirebaseRemoteConfig();
        }

        protected async override Task SettingFirebaseRemoteConfig()
        {
            //- Referencias de la Configuración Remota de Firebase -//
            NewVersionNotificationRemoteConfig? notificationNewVersion = await GetSettingsRemoteConfig<NewVersionNotificationRemoteConfig>();
            // If the setting, its Login section or its button is missing, the button keeps its
            // XAML state.
            if (notificationNewVersion?.Login?.UpdatedButton != null)
            {
                _updateButton.SetRemoteConfig(notificationNewVersion.Login.UpdatedButton);
                _updateButton.IsVisible = await AppUpdateCheckerService.IsNewVersionAvailableButOptional();
            }
        }
    }
}
