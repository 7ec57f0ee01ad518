using CommunityToolkit.Mvvm.Input;

namespace GartaTra.Domain.Interfaces.ViewModels.Account
{
    /// <summary>
    /// Password recovery, step 4: back to sign-in.
    /// </summary>
    public interface IPwdRecoverStep4ViewModel
    {
        IAsyncRelayCommand GoToLoginCommand { get; }
    }
}
