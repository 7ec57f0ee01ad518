/*
 * Lists the help questions through ListPageViewModel's load cycle: OnNavigatedTo raises the
 * refresh only when no items are held, and GetItems hands the use case's result to the base class.
 * Selecting a question shows its title and content in a popup. The remaining commands dial one of
 * the two customer service lines, show both numbers in a popup or open WhatsApp through
 * ContactHelper.
 */
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels.Help;
using GartaTra.Domain.Models.Network.Response;
using GartaTra.QuasaNex.Helpers;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.UI.Popups;

namespace GartaTra.QuasaNex.ViewModels.Help;

/// <summary>
/// Help tab: the frequent questions of the content site and the ways to reach customer service.
/// </summary>
public partial class HelpPageViewModel : ListPageViewModel<Helps>, IHelpPageViewModel
{
    private readonly IHelpUseCases _helpUseCases;

    public override string ScreenName => "TOP_TAP_AYUDA";

    public HelpPageViewModel(IHelpUseCases helpUseCases,
        IAlertService alertService,
        ILoadingService loadingService,
        INavigationService navigationService) : base(alertService, loadingService, navigationService)
    {
        _helpUseCases = helpUseCases;
    }

    public override void OnNavigatedTo()
    {
        // Load only raises IsRefreshing. Because it runs only while the list is empty, an earlier
        // failure that left no items is retried on the next visit.
        if (Items.Count == 0)
            Load();
        ReportAnalyticsTappedTab();
    }

    /// <summary>
    /// The tuple is returned unchanged; the base class turns a failure into the empty view's error
    /// message.
    /// </summary>
    protected override async Task<(bool Success, IEnumerable<Helps> Items, string ErrorMessage)> GetItems() =>
        await _helpUseCases.GetHelps();

    [RelayCommand]
    private Task Selected(Helps help)
    {
        if (help is null)
            return Task.CompletedTask;

        // The analytics event carries the question's title and is sent before the popup opens.
        ReportAnalyticsClickButton("select_help", help.Title);
        // The answer is shown as a single span of the help's Content.
        return MainThread.InvokeOnMainThreadAsync(() => NavigationService.ShowPopup(
            new AlertPopup("\ue949", Color.FromArgb("#007FAA"), help.Title, new FormattedString { Spans = { new Span { Text = help.Content } } })));
    }

    /// <summary>
    /// Dials the first customer service line.
    /// </summary>
    [RelayCommand]
    private Task CallPhoneOne() => ContactHelper.CallPhone(AppResources.PhoneOne);

    /// <summary>
    /// Dials the second customer service line.
    /// </summary>
    [RelayCommand]
    private Task CallPhoneTwo() => ContactHelper.CallPhone(AppResources.PhoneTwo);

    /// <summary>
    /// Shows both customer service lines.
    /// </summary>
    [RelayCommand]
    private Task CallPhones() => MainThread.InvokeOnMainThreadAsync(() => NavigationService.ShowPopup(
        new AlertPopup("\ue913", Color.FromArgb("#007FAA"), AppResources.CustomerServicePhones,
            new FormattedString { Spans = { new Span { Text = $"{AppResources.PhoneOne}\n{AppResources.PhoneTwo}" } } })));

    [RelayCommand]
    private Task OpenWhatsApp() => ContactHelper.OpenWhatsApp();
}
