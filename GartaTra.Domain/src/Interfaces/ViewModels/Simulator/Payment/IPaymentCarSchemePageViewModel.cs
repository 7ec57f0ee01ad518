using GartaTra.Domain.Models.Eltenor;
using GartaTra.Domain.Models.Simulator;
using System.Collections.ObjectModel;

namespace GartaTra.Domain.Interfaces.ViewModels.Simulator.Payment
{
    /// <summary>
    /// Car loan offers: the kind of loan chosen (0 is loan captation) and its offers, browsed one
    /// at a time.
    /// </summary>
    public interface IPaymentCarSchemePageViewModel
    {
        UserInformation CurrentClient { get; }

        string Header { get; }

        string SubHeader { get; }

        string ArticleTitle { get; }

        string ArticleIcon { get; }

        decimal InteresRate { get; }

        int SelectedLoanTypeIndex { get; set; }

        bool ShowFirstDescription { get; }

        ObservableCollection<Loan> Loans { get; }

        int CurrentPositionIndex { get; set; }

        Loan SelectedLoan { get; set; }
    }
}
