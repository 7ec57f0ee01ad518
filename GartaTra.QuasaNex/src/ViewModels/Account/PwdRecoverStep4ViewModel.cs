using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Account;

namespace GartaTra.QuasaNex.ViewModels.Account;

/// <summary>
/// Password recovery, step 4: the password was changed; the only way on is back to sign-in.
/// </summary>
public partial class PwdRecoverStep4ViewModel(
    IAlertService alertService,
    ILoadingService loadingService,
    INavigationService navigationService) : BasePageViewModel(alertService, loadingService, navigationService), IPwdRecoverStep4ViewModel
{
    /// <summary>
    /// The absolute route drops the four recovery pages from the stack.
    /// </summary>
    [RelayCommand]
    private Task GoToLogin() => MainThread.InvokeOnMainThreadAsync(() => Shell.Current.GoToAsync("///Login"));
}
