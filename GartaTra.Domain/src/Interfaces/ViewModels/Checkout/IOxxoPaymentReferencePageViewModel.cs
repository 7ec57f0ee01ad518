using CommunityToolkit.Mvvm.Input;

namespace GartaTra.Domain.Interfaces.ViewModels.Checkout
{
    /// <summary>
    /// Cash payment at OXXO: the reference to pay, its amount and where it was sent.
    /// </summary>
    public interface IOxxoPaymentReferencePageViewModel
    {
        string ReferenceNumber { get; }

        decimal Amount { get; }

        string Email { get; }

        IAsyncRelayCommand DownloadRefOxxoPdfCommand { get; }

        IAsyncRelayCommand GoBackToPawnsCommand { get; }
    }
}
