namespace GartaTra.Domain.Interfaces.ViewModels.Pawns
{
    /// <summary>
    /// Detail of a pawn: the tab shown (state or movements).
    /// </summary>
    public interface IPawnDetailPageViewModel
    {
        int SelectedIndexTabs { get; set; }
    }
}
