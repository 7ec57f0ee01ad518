using GartaTra.Domain.Models.Eltenor;
using GartaTra.Domain.Models.Simulator;
using System.Collections.ObjectModel;

namespace GartaTra.Domain.Interfaces.ViewModels.Simulator.Payment
{
    /// <summary>
    /// Payment plans offered for jewels, coins or watches; one is selected.
    /// </summary>
    public interface IPaymentSchemePageViewModel
    {
        UserInformation CurrentClient { get; }

        string Header { get; }

        string SubHeader { get; }

        string ArticleTitle { get; }

        string ArticleIcon { get; }

        ObservableCollection<Item> Items { get; }

        Item SelectedScheme { get; set; }
    }
}
