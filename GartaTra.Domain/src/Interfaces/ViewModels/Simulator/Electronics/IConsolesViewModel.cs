namespace GartaTra.Domain.Interfaces.ViewModels.Simulator.Electronics
{
    /// <summary>
    /// Form of the Consoles category.
    /// </summary>
    public interface IConsolesViewModel : IElectronicsPageViewModel
    {
    }
}
