/*
 * Ends password recovery once the base class's checks on the new password and its confirmation
 * pass. It sends the email and code from step 2 with the new password through the API manager and
 * opens step 4 on success.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels;
using GartaTra.Domain.Interfaces.ViewModels.Account;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.QuasaNex.Resources.Strings;

namespace GartaTra.QuasaNex.ViewModels.Account;

/// <summary>
/// Password recovery, step 3: the new password, which must meet the check list and be typed twice,
/// is registered with the code checked in step 2.
/// </summary>
public partial class PwdRecoverStep3ViewModel : NewPasswordViewModel, IPwdRecoverStep3ViewModel
{
    private PasswordRecoveryParameters _recovery;

    public PwdRecoverStep3ViewModel(IAlertService alertService,
        ILoadingService loadingService,
        INavigationService navigationService) : base(alertService, loadingService, navigationService)
    {
    }

    public override void OnApplyFirstParameters(IParameters parameters)
    {
        base.OnApplyFirstParameters(parameters);
        // With any other parameter type _recovery is null, and SavePassword returns without a
        // message.
        _recovery = parameters as PasswordRecoveryParameters;
    }

    [RelayCommand]
    private Task SavePassword() => ExecuteTaskSafely(async () =>
    {
        if (_recovery is null)
            return;

        if (!IsValidNewPassword || !IsValidConfirmNewPass)
        {
            // A failing new password shows the requirements title; a valid one with a failing
            // confirmation means the two entries differ.
            HandleAlertError(IsValidNewPassword ? "Las contraseñas no coinciden." : AppResources.PasswordRequirementsTitle);
            return;
        }

        var (result, error) = await DependencyService.Get<IApiManager>().PasswordRecoveryStep2(_recovery.Email, Password, _recovery.Code);
        // The service answers code "0" when the password was registered.
        if (error is not null || result is null || result.Respuesta?.Codigo is { } code && code != "0")
        {
            // The transport error's description comes first, then the service's own message.
            HandleAlertError(error?.Description ?? result?.Respuesta?.Mensaje ?? AppResources.GenericAlertMessage);
            return;
        }

        await MainThread.InvokeOnMainThreadAsync(() => NavigationService.GoTo(PageType.PasswordRecoverStep4));
    });
}
