namespace GartaTra.Domain.Interfaces.ViewModels.Home
{
    /// <summary>
    /// Promotions list.
    /// </summary>
    public interface IPromotionsPageViewModel
    {
    }
}
