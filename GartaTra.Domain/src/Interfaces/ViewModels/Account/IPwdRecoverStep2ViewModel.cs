using CommunityToolkit.Mvvm.Input;

namespace GartaTra.Domain.Interfaces.ViewModels.Account
{
    /// <summary>
    /// Password recovery, step 2: the code sent to the customer, and asking for a new one.
    /// </summary>
    public interface IPwdRecoverStep2ViewModel
    {
        string Description { get; }

        string Code { get; set; }

        bool RequestCodeEnabled { get; }

        string DescriptionResendCode { get; }

        string RemainTimeText { get; }

        IAsyncRelayCommand RequestNewCodeCommand { get; }

        IAsyncRelayCommand CallToSupportCommand { get; }

        IAsyncRelayCommand ValidateCodeCommand { get; }
    }
}
