using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Interfaces.DependencyServices.Firebase;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels;
using GartaTra.Legacy.Models.GartaTraFase2;
using GartaTra.Legacy.UseCases.Contracts;
using GartaTra.QuasaNex.Helpers;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.QuasaNex.ViewModels.Base;
using GartaTra.QuasaNex.Views.Profile.Modals;
using GartaTra.UI.Alerts;
using GartaTra.UI.Enums;
using GartaTra.UI.Pages;
using GartaTra.UI.Resources.Strings;

namespace GartaTra.QuasaNex.ViewModels;

/// <summary>
/// Base of every page's view model: the page's services, its navigation events, running a task
/// with loading and error handling, alerts, analytics and remote config.
/// The page (PageBaseEltenor) hands it its navigation (INavigationAware): OnNavigatedTo on every
/// appearance, and the parameters given to NavigationService.GoTo, first to OnApplyFirstParameters,
/// later to OnApplyParameters.
/// </summary>
public partial class BasePageViewModel : BaseViewModel, INavigationAware
{
    private AlertEltenor _errorAlert;

    public INavigationService NavigationService { get; }

    public IAlertService AlertService { get; }

    public ILoadingService LoadingService { get; }

    /// <summary>
    /// The screen's name in analytics events.
    /// </summary>
    public virtual string ScreenName => Title;

    /// <summary>
    /// Where handled exceptions are reported.
    /// </summary>
    protected IFirebaseCrashReporting LogReporter => DependencyService.Get<IFirebaseCrashReporting>();

    /// <summary>
    /// Remote config values newer than this are read from the last fetch.
    /// </summary>
    protected TimeSpan MinIntervalRemoteConfig => TimeSpan.FromMinutes(5);

    public BasePageViewModel()
    {
    }

    public BasePageViewModel(INavigationService navigationService) => NavigationService = navigationService;

    public BasePageViewModel(IAlertService alertService, ILoadingService loadingService, INavigationService navigationService)
        : this(navigationService, alertService, loadingService)
    {
    }

    public BasePageViewModel(INavigationService navigationService, IAlertService alertService, ILoadingService loadingService)
    {
        NavigationService = navigationService;
        AlertService = alertService;
        LoadingService = loadingService;
    }

    #region Navigation
    /// <summary>
    /// Called by the page each time it appears.
    /// </summary>
    public virtual void OnNavigatedTo()
    {
    }

    /// <summary>
    /// The parameters the page was opened with; they also reach OnApplyParameters.
    /// </summary>
    public virtual void OnApplyFirstParameters(IParameters parameters) => OnApplyParameters(parameters);

    /// <summary>
    /// The parameters of every navigation to this view model, the first included.
    /// </summary>
    public virtual void OnApplyParameters(IParameters parameters)
    {
    }

    /// <summary>
    /// Views that host this view model call it when they load.
    /// </summary>
    public virtual void Initialize()
    {
    }

    [RelayCommand]
    public virtual Task GoBack() => NavigationService?.GoBack() ?? Task.CompletedTask;
    #endregion

    #region Tasks
    /// <summary>
    /// Runs the task, reporting any exception to crash reporting instead of throwing it.
    /// isBusy: skip the task while another busy task runs, and hold IsBusy during it.
    /// showLoading: show the loading popup during it. showAlertError: on an exception show an error
    /// alert with alertMessage (the generic message when null). finallyAction: run after an
    /// exception, to leave the screen in a usable place.
    /// </summary>
    protected async Task ExecuteTaskSafely(Func<Task> task, bool isBusy = true, bool showLoading = true, bool showAlertError = true,
        string alertMessage = null, Func<Task> finallyAction = null)
    {
        if (isBusy)
        {
            if (IsBusy)
                return;
            IsBusy = true;
        }

        IDisposable loading = null;
        try
        {
            if (showLoading && LoadingService is not null)
                loading = await LoadingService.Show();

            await task();
        }
        catch (Exception exception)
        {
            LogReporter?.Report(exception);

            if (showAlertError)
                HandleAlertError(alertMessage ?? AppResources.GenericAlertMessage);

            if (finallyAction is not null)
                await finallyAction();
        }
        finally
        {
            loading?.Dispose();
            if (isBusy)
                IsBusy = false;
        }
    }

    protected Task ExecuteTaskSafely(Action action, bool isBusy = true, bool showLoading = true, bool showAlertError = true,
        string alertMessage = null, Func<Task> finallyAction = null) =>
        ExecuteTaskSafely(() => { action(); return Task.CompletedTask; }, isBusy, showLoading, showAlertError, alertMessage, finallyAction);
    #endregion

    #region Alerts
    /// <summary>
    /// The page's layout where this view model's alerts appear.
    /// </summary>
    public void SetAlertContent(View content)
    {
        if (AlertService is not null)
            AlertService.Content = content;
    }

    /// <summary>
    /// Builds this view model's error banner, shown at the bottom of the page by HandleAlertError.
    /// </summary>
    protected void InitializeErrorAlert()
    {
        _errorAlert = new AlertEltenor { Title = AppStrings.ErrorMessage, AlertType = AlertType.Error, AlertPosition = AlertPosition.Bottom };
        _errorAlert.Style = (Style)_errorAlert.Resources["PrimaryAlertStyle"];
    }

    /// <summary>
    /// Shows the message in an error alert on the page; callable from any thread.
    /// </summary>
    protected void HandleAlertError(string message)
    {
        if (AlertService is null)
            return;

        Application.Current?.Dispatcher.Dispatch(async () =>
        {
            if (_errorAlert is not null && AlertService is Services.AlertService alerts)
            {
                _errorAlert.Text = message;
                using (await alerts.ShowAlert(_errorAlert))
                    alerts.DismissAlert();
            }
            else
            {
                await AlertService.ShowAlertError(AppStrings.ErrorMessage, message);
            }
        });
    }
    #endregion

    #region Analytics
    protected static IFirebaseAnalyticsService Analytics => DependencyService.Get<IFirebaseAnalyticsService>();

    protected void ReportAnalytics(string eventName, Dictionary<string, object> parameters) =>
        Analytics?.LogEvent(eventName, parameters);

    /// <summary>
    /// An event whose parameter parameterName holds a list of items.
    /// </summary>
    protected void ReportAnalytics(string eventName, string parameterName, IDictionary<string, object>[] items) =>
        Analytics?.LogEvent(eventName, parameterName, items.Select(item => new Dictionary<string, object>(item)).ToArray());

    /// <summary>
    /// A tap on a button of this screen: its id and the text it shows.
    /// </summary>
    protected void ReportAnalyticsClickButton(string buttonId, string buttonText) =>
        ReportAnalytics("click", new Dictionary<string, object>
        {
            { "button_id", buttonId },
            { "action", buttonText },
            { "platform", DeviceInfo.Platform.ToString() },
            { "screen_name", ScreenName },
        });

    /// <summary>
    /// The screen, reached through its tab.
    /// </summary>
    protected void ReportAnalyticsTappedTab() =>
        ReportAnalytics("screen_view", new Dictionary<string, object>
        {
            { "platform", DeviceInfo.Platform.ToString() },
            { "screen_name", ScreenName },
        });
    #endregion

    #region Remote config
    /// <summary>
    /// Reads the screen's remote config; overridden by screens that have one.
    /// </summary>
    protected virtual Task SettingFirebaseRemoteConfig() => Task.CompletedTask;

    /// <summary>
    /// The remote config value keyed by T's name.
    /// </summary>
    protected static Task<T> GetSettingsRemoteConfig<T>(TimeSpan? minimumFetchInterval = null) =>
        DependencyService.Get<IFirebaseRemoteConfig>().FetchActivateAndGetAsync<T>(typeof(T).Name, minimumFetchInterval);
    #endregion

    #region Saved cards
    /// <summary>
    /// Asks to confirm the saved card's deletion, deletes it and then runs deleted. The modal's
    /// cancel also answers Confirm, but with no card.
    /// </summary>
    protected Task ConfirmDeleteCard(CardDetailGartaTraFase2 card, Func<Task> deleted) => card is null
        ? Task.CompletedTask
        : MainThread.InvokeOnMainThreadAsync(() => NavigationService.ShowPopup(new ConfirmDeleteCardModal(card)
        {
            ConfirmCompleted = (_, confirmed) => confirmed is null ? Task.CompletedTask : ExecuteTaskSafely(async () =>
            {
                var (removed, errorMessage) = await DependencyService.Get<IPaymentCardUseCases>().DeleteCard(confirmed.IdOpenpay);
                if (removed)
                    await deleted();
                else
                    HandleAlertError(errorMessage ?? AppResources.GenericAlertMessage);
            })
        }));
    #endregion
}
