using CommunityToolkit.Mvvm.Input;

namespace GartaTra.Domain.Interfaces.ViewModels.Checkout
{
    /// <summary>
    /// Choice of payment method: the saved cards section and payment of the cart total.
    /// LoadCustomerCardsCommand takes whether the cards section is expanded.
    /// </summary>
    public interface IPaymentMethodPageViewModel
    {
        decimal Total { get; }

        IAsyncRelayCommand PaymentCommand { get; }

        bool IsPaymentCardExpanded { get; set; }

        IAsyncRelayCommand<bool> LoadCustomerCardsCommand { get; }

        IAsyncRelayCommand AddNewCardPaymentMethodCommand { get; }

        IAsyncRelayCommand EditCardsCommand { get; }

        bool IsDelete { get; }
    }
}
