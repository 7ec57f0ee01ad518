namespace GartaTra.Domain.Interfaces.ViewModels.Simulator.Electronics
{
    /// <summary>
    /// Form of the Laptops category.
    /// </summary>
    public interface ILaptopsViewModel : IElectronicsPageViewModel
    {
    }
}
