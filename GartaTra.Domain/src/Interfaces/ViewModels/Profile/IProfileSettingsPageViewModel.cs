using CommunityToolkit.Mvvm.Input;

namespace GartaTra.Domain.Interfaces.ViewModels.Profile
{
    /// <summary>
    /// Profile settings: the app version, change of password and sign-out.
    /// </summary>
    public interface IProfileSettingsPageViewModel
    {
        string AppVersionNumber { get; }

        IAsyncRelayCommand ChangePasswordCommand { get; }

        IAsyncRelayCommand LogoutCommand { get; }
    }
}
