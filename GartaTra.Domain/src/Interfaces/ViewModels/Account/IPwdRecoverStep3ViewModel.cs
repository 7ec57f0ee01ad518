using CommunityToolkit.Mvvm.Input;

namespace GartaTra.Domain.Interfaces.ViewModels.Account
{
    /// <summary>
    /// Password recovery, step 3: the new password and its confirmation.
    /// </summary>
    public interface IPwdRecoverStep3ViewModel
    {
        string Password { get; set; }

        string PwdConfirm { get; set; }

        string EmptyCharacterError { get; }

        bool IsValidNewPassword { get; set; }

        bool IsValidConfirmNewPass { get; }

        IAsyncRelayCommand ShowPasswordSuggestCommand { get; }

        IAsyncRelayCommand SavePasswordCommand { get; }
    }
}
