namespace GartaTra.Domain.Interfaces.ViewModels.Simulator.Electronics
{
    /// <summary>
    /// Electronics form page; it holds the form of the category it was opened for.
    /// </summary>
    public interface IBaseElectronicsPageViewModel
    {
        IElectronicsPageViewModel ElectronicsPageViewModel { get; }
    }
}
