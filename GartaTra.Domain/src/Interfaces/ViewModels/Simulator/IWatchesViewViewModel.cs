namespace GartaTra.Domain.Interfaces.ViewModels.Simulator
{
    /// <summary>
    /// Watch simulator: a gold watch tab and a brand watch tab.
    /// </summary>
    public interface IWatchesViewViewModel
    {
        IWatchGoldViewViewModel WatchGoldViewViewModel { get; }

        IWatchBrandViewViewModel WatchBrandViewViewModel { get; }

        int SelectedViewIndex { get; set; }
    }
}
