namespace GartaTra.Domain.Interfaces.ViewModels.Simulator
{
    /// <summary>
    /// Loan simulator hub: one view model per simulator tab and the tab shown. Electronics are
    /// offered only to a signed-in customer (IsLogged).
    /// </summary>
    public interface ISimulatorPageViewModel
    {
        IJewelsViewViewModel JewelsViewViewModel { get; }

        IWatchesViewViewModel WatchesViewViewModel { get; }

        ICoinsViewViewModel CoinsViewViewModel { get; }

        ICarsViewViewModel CarsViewViewModel { get; }

        IElectronicsViewViewModel ElectronicsViewViewModel { get; }

        int SelectedViewIndex { get; set; }

        bool IsLogged { get; }
    }
}
