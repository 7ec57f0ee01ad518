namespace GartaTra.Domain.Interfaces.ViewModels.Simulator.Electronics
{
    /// <summary>
    /// Form of the Phones category.
    /// </summary>
    public interface IPhonesViewModel : IElectronicsPageViewModel
    {
    }
}
