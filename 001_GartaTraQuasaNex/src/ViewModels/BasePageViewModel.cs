using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Interfaces.DependencyServices.Firebase;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels;
using GartaTra.QuasaNex.Helpers;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.QuasaNex.ViewModels.Base;

namespace GartaTra.QuasaNex.ViewModels;

/// <summary>
/// Base of every page's view model: the page's services, its navigation events, running a task
/// with loading and error handling, alerts, analytics and remote config.
/// Parameters given to NavigationService.GoTo arrive through the shell's query
/// (IQueryAttributable): OnApplyFirstParameters on the first arrival, then OnApplyParameters on
/// every arrival.
/// </summary>
public partial class BasePageViewModel : BaseViewModel, IQueryAttributable
{
    /// <summary>
    /// The shell query key that carries the navigation parameters.
    /// </summary>
    public const string ParametersKey = "Parameters";

    private bool _parametersApplied;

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
    /// Called each time the page is shown.
    /// </summary>
    public virtual void OnNavigatedTo()
    {
    }

    /// <summary>
    /// The parameters of the first navigation to this view model.
    /// </summary>
    public virtual void OnApplyFirstParameters(IParameters parameters)
    {
    }

    /// <summary>
    /// The parameters of every navigation to this view model, the first included.
    /// </summary>
    public virtual void OnApplyParameters(IParameters parameters)
    {
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!query.TryGetValue(ParametersKey, out var value) || value is not IParameters parameters)
            return;

        if (!_parametersApplied)
        {
            _parametersApplied = true;
            OnApplyFirstParameters(parameters);
        }

        OnApplyParameters(parameters);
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
    public async Task ExecuteTaskSafely(Func<Task> task, bool isBusy = true, bool showLoading = true, bool showAlertError = true,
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

    public Task ExecuteTaskSafely(Action action, bool isBusy = true, bool showLoading = true, bool showAlertError = true,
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
    /// Readies the error alert HandleAlertError shows.
    /// </summary>
    protected void InitializeErrorAlert()
    {
    }

    /// <summary>
    /// Shows the message in an error alert on the page; callable from any thread.
    /// </summary>
    protected void HandleAlertError(string message)
    {
        if (AlertService is null)
            return;

        Application.Current?.Dispatcher.Dispatch(async () =>
            await AlertService.ShowAlertError(AppResources.ErrorAlertTitle, message));
    }
    #endregion

    #region Analytics
    protected static IFirebaseAnalyticsService Analytics => DependencyService.Get<IFirebaseAnalyticsService>();

    public void ReportAnalytics(string eventName, Dictionary<string, object> parameters) =>
        Analytics?.LogEvent(eventName, parameters);

    /// <summary>
    /// An event whose parameter parameterName holds a list of items.
    /// </summary>
    public void ReportAnalytics(string eventName, string parameterName, IDictionary<string, object>[] items) =>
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
}
