/*
 * Declares the bindings of the coins simulator form: a family picker, then either a coin type
 * picker with a quantity or a weight entry. Each input has an error text and a validity flag, and
 * the form has info and payment-scheme commands.
 */
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Models.Simulator;
using System.Collections.ObjectModel;

namespace GartaTra.Domain.Interfaces.ViewModels.Simulator
{
    /// <summary>
    /// Coins simulator: the family, then a coin type and quantity for money, or a weight
    /// otherwise.
    /// </summary>
    public interface ICoinsViewViewModel
    {
        ObservableCollection<Family> Families { get; }

        Family SelectedFamily { get; set; }

        string ErrorFamily { get; }

        bool IsValidFamily { get; }

        ObservableCollection<Coin> Coins { get; }

        Coin SelectedCoin { get; set; }

        /// <summary>
        /// IsCoinTypeVisible and IsWeightVisible choose which of the two input paths the view
        /// shows.
        /// </summary>
        bool IsCoinTypeVisible { get; }

        string ErrorCoinType { get; }

        bool IsValidCoinType { get; }

        /// <summary>
        /// Quantity and Weight hold the raw text typed into an entry.
        /// </summary>
        string Quantity { get; set; }

        string ErrorQuantity { get; }

        bool IsValidQuantity { get; }

        bool IsWeightVisible { get; }

        string Weight { get; set; }

        string ErrorWeight { get; }

        bool IsValidWeight { get; }

        IAsyncRelayCommand OpenInfoCommand { get; }

        IAsyncRelayCommand OpenPaymentSchemeCommand { get; }
    }
}
