using GartaTra.Domain.Interfaces.ViewModels;

namespace GartaTra.UI.Pages
{
    /// <summary>
    /// What a page's view model hears of navigation from PageBaseEltenor: every appearance, and the
    /// parameters the page was opened with.
    /// </summary>
    public interface INavigationAware
    {
        /// <summary>
        /// Called each time the page appears, also when the user comes back to it.
        /// </summary>
        void OnNavigatedTo();

        /// <summary>
        /// The parameters of the navigation that opened the page.
        /// </summary>
        void OnApplyFirstParameters(IParameters parameters);

        /// <summary>
        /// Parameters of a later navigation to a page already open.
        /// </summary>
        void OnApplyParameters(IParameters parameters);
    }
}
