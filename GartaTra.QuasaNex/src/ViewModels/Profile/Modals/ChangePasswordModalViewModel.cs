/*
 * Checks the current password locally and relies on the NewPasswordViewModel base for the new
 * password and its confirmation. It then asks the session use cases to change the password for the
 * session's e-mail. IsValid follows the current-password field as it is typed and is computed
 * again on submit. Email and SuccessUpdate are set only after the change succeeds, so the view can
 * switch to its confirmation state.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels.Profile.Modals;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.QuasaNex.ViewModels.Account;

namespace GartaTra.QuasaNex.ViewModels.Profile.Modals;

/// <summary>
/// Change of password: the current password, and a new one that meets the check list typed twice.
/// On success the modal shows the e-mail the confirmation goes to.
/// </summary>
public partial class ChangePasswordModalViewModel : NewPasswordViewModel, IChangePasswordModalViewModel
{
    private readonly IUserSessionUseCases _userSessionUseCases;

    [ObservableProperty]
    private string _oldPassword = string.Empty;

    [ObservableProperty]
    private bool _isValid = true;

    [ObservableProperty]
    private bool _successUpdate;

    [ObservableProperty]
    private string _email = string.Empty;

    public ChangePasswordModalViewModel(IUserSessionUseCases userSessionUseCases,
        IAlertService alertService,
        ILoadingService loadingService,
        INavigationService navigationService) : base(alertService, loadingService, navigationService)
    {
        _userSessionUseCases = userSessionUseCases;
    }

    /// <summary>
    /// Clearing the field marks it invalid at once; any non-empty text marks it valid.
    /// </summary>
    partial void OnOldPasswordChanged(string value) => IsValid = !string.IsNullOrEmpty(value);

    [RelayCommand]
    private Task ChangePassword() => ExecuteTaskSafely(async () =>
    {
        // Computed again here because the change callback never runs if the field was never
        // edited.
        IsValid = !string.IsNullOrEmpty(OldPassword);
        if (!IsValid || !IsValidNewPassword || !IsValidConfirmNewPass)
        {
            // The message is picked in order: a missing current password comes first. If the new
            // password passes its rules, the fault must be the confirmation mismatch; otherwise
            // the requirements title is shown.
            HandleAlertError(!IsValid ? "Ingresa tu contraseña actual." : IsValidNewPassword ? "Las contraseñas no coinciden." : AppResources.PasswordRequirementsTitle);
            return;
        }

        var (hasEmail, email) = await _userSessionUseCases.GetEmail();
        // With no e-mail in the session, the command ends without an alert.
        if (!hasEmail)
            return;

        var (changed, errorMessage) = await _userSessionUseCases.ChangePassword(email, OldPassword, Password);
        if (!changed)
        {
            // Only a null message falls back to the generic alert text.
            HandleAlertError(errorMessage ?? AppResources.GenericAlertMessage);
            return;
        }

        // Email is set before SuccessUpdate, so the address is already in place when the
        // confirmation state appears.
        Email = email;
        SuccessUpdate = true;
    });
}
