using CommunityToolkit.Mvvm.Input;

namespace GartaTra.Domain.Interfaces.ViewModels.Profile
{
    /// <summary>
    /// My saved payment methods and their delete mode.
    /// </summary>
    public interface IMyPaymentMethodsPageViewModel
    {
        IAsyncRelayCommand EditPaymentMethodsCommand { get; }

        bool IsDelete { get; }
    }
}
