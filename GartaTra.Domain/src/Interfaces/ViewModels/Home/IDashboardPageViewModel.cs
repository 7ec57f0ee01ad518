using CommunityToolkit.Mvvm.Input;

namespace GartaTra.Domain.Interfaces.ViewModels.Home
{
    /// <summary>
    /// Home: the customer's name, the counts of their pawns and the shortcuts.
    /// TouchInformationCommand takes the address of the information touched.
    /// </summary>
    public interface IDashboardPageViewModel
    {
        string UserName { get; }

        int? ActivePawnCounter { get; }

        int? DuePawnCounter { get; }

        int? ExpiredPawnCounter { get; }

        IAsyncRelayCommand<string> TouchInformationCommand { get; }

        IAsyncRelayCommand TouchSimulatorCommand { get; }
    }
}
