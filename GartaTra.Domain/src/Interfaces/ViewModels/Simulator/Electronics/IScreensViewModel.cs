namespace GartaTra.Domain.Interfaces.ViewModels.Simulator.Electronics
{
    /// <summary>
    /// Form of the Screens category.
    /// </summary>
    public interface IScreensViewModel : IElectronicsPageViewModel
    {
    }
}
