using CommunityToolkit.Mvvm.Input;

namespace GartaTra.Domain.Interfaces.ViewModels.Account
{
    /// <summary>
    /// Sign-in page: the remembered-e-mail switch, the app version and the page's actions.
    /// CallPhoneNumberCommand takes the number to call.
    /// </summary>
    public interface ILoginPageViewModel
    {
        bool IsReadOnlyEmail { get; set; }

        string VersionName { get; }

        IAsyncRelayCommand AuthenticateUserCommand { get; }

        IRelayCommand CleanEntryEmailCommand { get; }

        IAsyncRelayCommand ForgotPasswordCommand { get; }

        IAsyncRelayCommand OpenSignUpModalCommand { get; }

        IAsyncRelayCommand OpenSimulatorCommand { get; }

        IAsyncRelayCommand GoToStoreForUpdateCommand { get; }

        IAsyncRelayCommand<string> CallPhoneNumberCommand { get; }
    }
}
