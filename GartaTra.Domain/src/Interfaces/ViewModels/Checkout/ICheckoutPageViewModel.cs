using CommunityToolkit.Mvvm.Input;

namespace GartaTra.Domain.Interfaces.ViewModels.Checkout
{
    /// <summary>
    /// Cart: its total and the way on to the pawns or to payment.
    /// </summary>
    public interface ICheckoutPageViewModel
    {
        decimal Total { get; }

        IAsyncRelayCommand GoToPawnSectionCommand { get; }

        IAsyncRelayCommand SelectPaymentMethodCommand { get; }
    }
}
