namespace GartaTra.Domain.Interfaces.ViewModels.Pawns
{
    /// <summary>
    /// My pawns list.
    /// </summary>
    public interface IPawnsPageViewModel
    {
    }
}
