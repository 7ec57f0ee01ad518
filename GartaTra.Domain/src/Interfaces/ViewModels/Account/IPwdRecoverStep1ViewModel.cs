using CommunityToolkit.Mvvm.Input;

namespace GartaTra.Domain.Interfaces.ViewModels.Account
{
    /// <summary>
    /// Password recovery, step 1: the e-mail the recovery is asked for.
    /// </summary>
    public interface IPwdRecoverStep1ViewModel
    {
        string Email { get; set; }

        bool IsValid { get; }

        IAsyncRelayCommand PwdRecoverCommand { get; }
    }
}
