using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Interfaces.ViewModels;

namespace GartaTra.Domain.Interfaces.Services
{
    /// <summary>
    /// Moves between pages and shows popups.
    /// </summary>
    public interface INavigationService
    {
        /// <summary>
        /// Opens the page; the parameters, when given, reach its view model.
        /// </summary>
        Task GoTo(PageType pageType, IParameters parameters = null);

        Task GoBack();

        /// <summary>
        /// Shows a popup page over the current one.
        /// </summary>
        Task ShowPopup(Page popup);
    }
}
