using CommunityToolkit.Mvvm.Input;

namespace GartaTra.Domain.Interfaces.ViewModels.Checkout
{
    /// <summary>
    /// Result of a card payment: paid, declined or pending, with its amount and folio.
    /// </summary>
    public interface IPaymentResultPageViewModel
    {
        bool IsSuccessfulPayment { get; }

        bool IsPaymentDeclined { get; }

        bool IsPendingPayment { get; }

        decimal MontoPago { get; }

        string FolioTransaccion { get; }

        IAsyncRelayCommand DownloadReceiptCommand { get; }

        IAsyncRelayCommand ClosePageCommand { get; }

        IAsyncRelayCommand HelpCallCommand { get; }

        IAsyncRelayCommand OpenWhatsAppCommand { get; }
    }
}
