using CommunityToolkit.Mvvm.Input;

namespace GartaTra.Domain.Interfaces.ViewModels.Profile.Modals
{
    /// <summary>
    /// Change of password: the current, new and confirmed passwords; SuccessUpdate turns the
    /// form into the success view, which shows Email.
    /// </summary>
    public interface IChangePasswordModalViewModel
    {
        string OldPassword { get; set; }

        bool IsValid { get; }

        string Password { get; set; }

        string PwdConfirm { get; set; }

        string EmptyCharacterError { get; }

        bool IsValidNewPassword { get; set; }

        bool IsValidConfirmNewPass { get; }

        bool SuccessUpdate { get; }

        string Email { get; }

        IAsyncRelayCommand ShowPasswordSuggestCommand { get; }

        IAsyncRelayCommand ChangePasswordCommand { get; }
    }
}
