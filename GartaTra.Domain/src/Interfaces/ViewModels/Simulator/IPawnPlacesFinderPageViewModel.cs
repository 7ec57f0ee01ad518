using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Models.Simulator;
using System.Collections.ObjectModel;

namespace GartaTra.Domain.Interfaces.ViewModels.Simulator
{
    /// <summary>
    /// Branch finder: the nearest branches for the postal code typed; one is chosen and its map can
    /// be opened.
    /// </summary>
    public interface IPawnPlacesFinderPageViewModel
    {
        string PostalCode { get; set; }

        string ErrorCP { get; }

        bool IsValidCP { get; }

        bool AddedCP { get; }

        string ButtonText { get; }

        ObservableCollection<SelectLocationItemModel> LocationItems { get; }

        SelectLocationItemModel SelectedItem { get; set; }

        IRelayCommand CleanEntryCommand { get; }

        IAsyncRelayCommand VerifyCommand { get; }

        void LaunchMaps(SelectLocationItemModel sucursal);
    }
}
