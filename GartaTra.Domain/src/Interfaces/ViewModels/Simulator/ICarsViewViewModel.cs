/*
 * Declares the bindings of the car simulator form. Each of the five steps has a list to pick from,
 * the selected item, an error text and a validity flag. A single command leads on to the payment
 * scheme.
 */
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Models.Simulator;
using System.Collections.ObjectModel;
using Version = GartaTra.Domain.Models.Simulator.Version;

namespace GartaTra.Domain.Interfaces.ViewModels.Simulator
{
    /// <summary>
    /// Cars simulator: brand, model, year, version and mileage, each listed from the one before.
    /// </summary>
    public interface ICarsViewViewModel
    {
        ObservableCollection<Brand> Brands { get; }

        /// <summary>
        /// Selections are settable so a picker can bind two-way, while the lists, errors and flags
        /// are read-only to the view.
        /// </summary>
        Brand SelectedBrand { get; set; }

        string ErrorBrand { get; }

        bool IsValidBrand { get; }

        ObservableCollection<Model> Models { get; }

        Model SelectedModel { get; set; }

        string ErrorModel { get; }

        bool IsValidModel { get; }

        ObservableCollection<Year> Years { get; }

        Year SelectedYear { get; set; }

        string ErrorYear { get; }

        bool IsValidYear { get; }

        /// <summary>
        /// Version is the simulator model type, aliased above so it is not confused with
        /// System.Version.
        /// </summary>
        ObservableCollection<Version> Versions { get; }

        Version SelectedVersion { get; set; }

        string ErrorVersion { get; }

        bool IsValidVersion { get; }

        ObservableCollection<Mileage> Mileages { get; }

        Mileage SelectedMileage { get; set; }

        string ErrorMileage { get; }

        bool IsValidMileage { get; }

        IAsyncRelayCommand OpenPaymentSchemeCommand { get; }
    }
}
