using CommunityToolkit.Mvvm.Input;

namespace GartaTra.Domain.Interfaces.ViewModels.Checkout
{
    /// <summary>
    /// Payment with a new card: the terms and save-card choices and payment of the cart total.
    /// </summary>
    public interface INewPaymentMethodPageViewModel
    {
        decimal Total { get; }

        IAsyncRelayCommand PaymentCommand { get; }

        bool AcceptanceTerms { get; set; }

        bool SaveCard { get; set; }

        bool CanAddCard { get; }

        IAsyncRelayCommand OpenHelpInfCvvCommand { get; }

        IAsyncRelayCommand OpenHelpInfDateExpiredCommand { get; }
    }
}
