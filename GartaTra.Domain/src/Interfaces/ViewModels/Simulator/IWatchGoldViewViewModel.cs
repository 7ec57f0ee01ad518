/*
 * Declares the bindings of the gold watch simulator form: a carat picked from a list and a weight
 * typed as text with its error. An overall IsValid flag goes with info and payment-scheme
 * commands.
 */
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Models.Simulator;
using System.Collections.ObjectModel;

namespace GartaTra.Domain.Interfaces.ViewModels.Simulator
{
    /// <summary>
    /// Gold watch simulator: carat and weight.
    /// </summary>
    public interface IWatchGoldViewViewModel
    {
        ObservableCollection<Caratage> Caratages { get; }

        Caratage SelectedCaratage { get; set; }

        string ErrorCaratage { get; }

        /// <summary>
        /// Weight holds the entry's raw text.
        /// </summary>
        string Weight { get; set; }

        string ErrorWeight { get; }

        bool IsValidWeight { get; }

        bool IsValid { get; }

        IAsyncRelayCommand OpenInfoCommand { get; }

        IAsyncRelayCommand OpenPaymentSchemeCommand { get; }
    }
}
