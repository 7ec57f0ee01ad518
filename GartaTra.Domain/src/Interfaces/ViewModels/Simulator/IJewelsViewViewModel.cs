/*
 * Declares the bindings of the jewelry simulator form: carat and material as picker indexes, a
 * condition chosen from a list, and a typed weight with its error. An overall IsValid flag goes
 * with info and payment-scheme commands.
 */
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Models.Simulator;
using System.Collections.ObjectModel;
using Condition = GartaTra.Domain.Models.Simulator.Condition;

namespace GartaTra.Domain.Interfaces.ViewModels.Simulator
{
    /// <summary>
    /// Jewelry simulator: carat, material, weight and workmanship condition of the piece.
    /// </summary>
    public interface IJewelsViewViewModel
    {
        int SelectedCaratageIndex { get; set; }

        int SelectedMaterialIndex { get; set; }

        /// <summary>
        /// Condition is the simulator model type, aliased above.
        /// </summary>
        ObservableCollection<Condition> Conditions { get; }

        Condition SelectedCondition { get; set; }

        string ErrorCondition { get; }

        /// <summary>
        /// Weight is kept as the raw entry text.
        /// </summary>
        string Weight { get; set; }

        string ErrorWeight { get; }

        bool IsValidWeight { get; }

        bool IsValid { get; }

        IAsyncRelayCommand OpenInfoCommand { get; }

        IAsyncRelayCommand OpenPaymentSchemeCommand { get; }
    }
}
