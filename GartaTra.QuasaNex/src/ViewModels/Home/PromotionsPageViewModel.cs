/*
 * Lists the promotions with the same cycle as the other list tabs: the first visit raises the
 * refresh, the base class runs GetItems, and the result fills the list or the error view.
 * Selecting a promotion reports its title and shows a popup with that title and the promotion's
 * excerpt.
 */
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels.Home;
using GartaTra.Domain.Models.Network.Response;
using GartaTra.UI.Popups;

namespace GartaTra.QuasaNex.ViewModels.Home;

/// <summary>
/// Promotions tab: the promotions published on the content site; touching one shows its text.
/// </summary>
public partial class PromotionsPageViewModel : ListPageViewModel<Promotion>, IPromotionsPageViewModel
{
    private readonly IPromotionsUseCases _promotionsUseCases;

    public override string ScreenName => "TOP_TAP_PROMOCIONES";

    public PromotionsPageViewModel(IPromotionsUseCases promotionsUseCases,
        IAlertService alertService,
        ILoadingService loadingService,
        INavigationService navigationService) : base(alertService, loadingService, navigationService)
    {
        _promotionsUseCases = promotionsUseCases;
    }

    public override void OnNavigatedTo()
    {
        // Loaded on the first visit only; pulling the list down reloads it.
        if (Items.Count == 0)
            Load();
        ReportAnalyticsTappedTab();
    }

    /// <summary>
    /// The use case's success flag, items and message are returned unchanged for the base class to
    /// handle.
    /// </summary>
    protected override async Task<(bool Success, IEnumerable<Promotion> Items, string ErrorMessage)> GetItems() =>
        await _promotionsUseCases.GetPromotions();

    [RelayCommand]
    private Task Selected(Promotion promotion)
    {
        if (promotion is null)
            return Task.CompletedTask;

        // Reported before the popup opens, with the promotion's title as the event value.
        ReportAnalyticsClickButton("select_promotion", promotion.Title);
        // The popup shows Excerpt, not the promotion's full content.
        return MainThread.InvokeOnMainThreadAsync(() => NavigationService.ShowPopup(
            new AlertPopup("\ue953", Color.FromArgb("#007FAA"), promotion.Title, new FormattedString { Spans = { new Span { Text = promotion.Excerpt } } })));
    }
}
