using CommunityToolkit.Mvvm.Input;

namespace GartaTra.Domain.Interfaces.ViewModels.Simulator
{
    /// <summary>
    /// Electronics simulation offer: the item, the loan offered, and the ways on (branches,
    /// e-mail of the simulation, terms).
    /// </summary>
    public interface ISimulationPageViewModel
    {
        string TypeName { get; }

        string IconSource { get; }

        string StepTitle { get; }

        string ItemDescription { get; }

        int Amount { get; }

        int MonthlyInterest { get; }

        int TotalPay { get; }

        IAsyncRelayCommand PawnPlacesCommand { get; }

        IAsyncRelayCommand PdfSimulationCommand { get; }

        IAsyncRelayCommand TermsCommand { get; }

        IAsyncRelayCommand BackCommand { get; }
    }
}
