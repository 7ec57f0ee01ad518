using CommunityToolkit.Mvvm.Input;

namespace GartaTra.Domain.Interfaces.ViewModels.Help
{
    /// <summary>
    /// Help: the questions and the ways to reach customer service.
    /// </summary>
    public interface IHelpPageViewModel
    {
        IAsyncRelayCommand CallPhoneOneCommand { get; }

        IAsyncRelayCommand CallPhoneTwoCommand { get; }

        IAsyncRelayCommand CallPhonesCommand { get; }

        IAsyncRelayCommand OpenWhatsAppCommand { get; }
    }
}
