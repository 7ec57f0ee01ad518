using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Enums.Storage;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels.Profile;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.QuasaNex.Services;
using GartaTra.QuasaNex.Views.Profile.Modals;

namespace GartaTra.QuasaNex.ViewModels.Profile;

/// <summary>
/// Settings: the app version, the change of password and the sign-out.
/// </summary>
public partial class ProfileSettingsPageViewModel : BasePageViewModel, IProfileSettingsPageViewModel
{
    private readonly IUserSessionUseCases _userSessionUseCases;
    private readonly ICheckoutService _checkoutService;

    public string AppVersionNumber => $"Versión {AppInfo.Current.VersionString}";

    public override string ScreenName => "AJUSTES";

    public ProfileSettingsPageViewModel(IUserSessionUseCases userSessionUseCases,
        ICheckoutService checkoutService,
        IAlertService alertService,
        ILoadingService loadingService,
        INavigationService navigationService) : base(alertService, loadingService, navigationService)
    {
        _userSessionUseCases = userSessionUseCases;
        _checkoutService = checkoutService;
    }

    public override void OnNavigatedTo() => ReportAnalyticsTappedTab();

    [RelayCommand]
    private Task ChangePassword() =>
        MainThread.InvokeOnMainThreadAsync(() => NavigationService.ShowPopup(new ChangePasswordModal()));

    /// <summary>
    /// Asks for confirmation; confirming ends the session and goes back to sign-in.
    /// </summary>
    [RelayCommand]
    private Task Logout() =>
        MainThread.InvokeOnMainThreadAsync(() => NavigationService.ShowPopup(new LogoutModal { ConfirmLeave = () => _ = SignOut() }));

    private Task SignOut() => ExecuteTaskSafely(async () =>
    {
        // The session's loads, the cart and the amounts chosen to pay start empty on the next
        // sign-in; the session's stored data goes, the remembered e-mail stays.
        foreach (var key in SecureStorageKeysManager.CompleteUserInfo.Append(SecureStorageKeys.SessionCognito))
            SecureStorage.Remove(key.ToString());
        _userSessionUseCases.CleanStartLoadSession();
        _userSessionUseCases.CleanLoadedPawns();
        DependencyService.Get<IShoppingCar>()?.CleanCart();
        _checkoutService.CleanCheckout();

        ReportAnalyticsClickButton("logout", "Cerrar sesión");
        await MainThread.InvokeOnMainThreadAsync(() => Shell.Current.GoToAsync("///Login"));
    });
}
