namespace GartaTra.Domain.Interfaces.ViewModels.Simulator.Electronics
{
    /// <summary>
    /// Form of the Tablets category.
    /// </summary>
    public interface ITabletsViewModel : IElectronicsPageViewModel
    {
    }
}
