using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Models.Simulator;
using System.Collections.ObjectModel;

namespace GartaTra.Domain.Interfaces.ViewModels.Simulator
{
    /// <summary>
    /// Simulation confirmation: the item simulated, the offer and what the customer does next.
    /// </summary>
    public interface ISuccessSimulationPageViewModel
    {
        PropertyModel Model { get; }

        bool SendToPdf { get; }

        string HeaderTitle { get; }

        string SubTitle { get; }

        string Email { get; }

        string AcceptText { get; }

        ObservableCollection<PawnInformationItem> PawnInformationItems { get; }

        IAsyncRelayCommand PrimaryCommand { get; }

        IAsyncRelayCommand SecondaryCommand { get; }
    }
}
