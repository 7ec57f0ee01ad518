using CommunityToolkit.Mvvm.Input;

namespace GartaTra.Domain.Interfaces.ViewModels.Checkout
{
    /// <summary>
    /// Payment with a saved card: the total and the payment once the CVV is given.
    /// </summary>
    public interface ICvvRequestPageViewModel
    {
        decimal Total { get; }

        IAsyncRelayCommand PaymentCommand { get; }

        IAsyncRelayCommand OpenHelpInfCvvCommand { get; }
    }
}
