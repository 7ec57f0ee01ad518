namespace GartaTra.Domain.Interfaces.ViewModels.Simulator
{
    /// <summary>
    /// Terms of the electronics simulation.
    /// </summary>
    public interface ITermsPageViewModel
    {
    }
}
