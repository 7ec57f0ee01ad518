namespace GartaTra.Domain.Interfaces.ViewModels.Simulator
{
    /// <summary>
    /// A simulator shown as a tab of the simulator hub.
    /// </summary>
    public interface IBaseSimulatorViewModel
    {
    }
}
