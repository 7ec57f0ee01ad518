/*
 * Keeps a new password and its confirmation in step for the pages built on it. Each change to the
 * password reruns PasswordRule, sets or clears the note about spaces and rechecks the
 * confirmation, so the match flag follows edits to either entry.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.QuasaNex.Views.Profile.Modals;

namespace GartaTra.QuasaNex.ViewModels.Account;

/// <summary>
/// A new password typed twice, checked against the password check list as it is typed; shared by
/// password recovery's last step and the change of password.
/// </summary>
public abstract partial class NewPasswordViewModel : BasePageViewModel
{
    [ObservableProperty]
    private string _password = string.Empty;

    [ObservableProperty]
    private string _pwdConfirm = string.Empty;

    [ObservableProperty]
    private string _emptyCharacterError = string.Empty;

    [ObservableProperty]
    private bool _isValidNewPassword;

    [ObservableProperty]
    private bool _isValidConfirmNewPass;

    protected NewPasswordViewModel(IAlertService alertService,
        ILoadingService loadingService,
        INavigationService navigationService) : base(alertService, loadingService, navigationService)
    {
    }

    partial void OnPasswordChanged(string value)
    {
        IsValidNewPassword = new PasswordRule().Check(value);
        EmptyCharacterError = PasswordRule.HasSpaces(value) ? AppResources.SpaceCharacterNote : string.Empty;
        // The confirmation may have been typed first. If both entries read "Abc12345!" and the
        // password then becomes "Abc12345?", this recheck is what turns the match flag false.
        OnPwdConfirmChanged(PwdConfirm);
    }

    /// <summary>
    /// An empty confirmation never counts as a match, not even when the password is empty too.
    /// </summary>
    partial void OnPwdConfirmChanged(string value) =>
        IsValidConfirmNewPass = !string.IsNullOrEmpty(value) && value == Password;

    [RelayCommand]
    private Task ShowPasswordSuggest() =>
        MainThread.InvokeOnMainThreadAsync(() => NavigationService.ShowPopup(new PasswordCreationModal()));
}
