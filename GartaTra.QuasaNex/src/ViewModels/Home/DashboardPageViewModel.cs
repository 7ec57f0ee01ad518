/*
 * Loads everything the home dashboard shows when the page is navigated to: remote config, advices,
 * the user name, a one-time remembered-email snack, three pawn counters, an app update check, a
 * one-time working-hours popup and push notification registration, all started together from Load.
 * Each pawn counter is computed by fetching page one of its balance type, then fetching the
 * remaining pages in parallel and summing their sizes, with the result written to an observable
 * property on the main thread. _isBusyDictionary keeps a second count for the same type from
 * starting while one is running. Token registration calls IApiManager and then may post an XML
 * registration through PostXmlData, which keeps the returned ETag and RegistrationId in
 * Preferences.
 */
using System.Net;
using System.Text;
using System.Xml;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;
using GartaTra.QuasaNex.Helpers;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.QuasaNex.Services;
using GartaTra.QuasaNex.Views.Account.Modals;
using GartaTra.Domain.Enums.Pawns;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Enums.Storage;
using GartaTra.Domain.Extensions;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels.Home;
using GartaTra.Domain.Models.Firebase.RemoteConfig.Pages;
using GartaTra.Domain.Models.Network.Response;
using GartaTra.Legacy.Helpers;
using GartaTra.Legacy.Models;
using GartaTra.Legacy.Models.Notifications;
using GartaTra.Legacy.Repositories;
using GartaTra.Legacy.Services;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.Validation.Extensions;
using Mopups.Pages;
using Newtonsoft.Json;
using SimpleToolkit.SimpleShell;
using static GartaTra.QuasaNex.Resources.Strings.AppResources;

namespace GartaTra.QuasaNex.ViewModels.Home;

public partial class DashboardPageViewModel : BasePageViewModel, IDashboardPageViewModel
{
    #region Attributes
    private readonly IAdvicesUseCases _advicesUseCases;
    private readonly IUserSessionUseCases _userSessionUseCases;
    /// <summary>
    /// Resolved through DependencyService in the constructor, unlike the two use-case fields, which
    /// are injected.
    /// </summary>
    private readonly PawnRepository _pawnRepository;
    #endregion

    #region Properties Observables
    /// <summary>
    /// Replaced as a whole by Reset in LoadAdvices rather than appended to.
    /// </summary>
    [ObservableProperty] private ObservableCollectionExt<Advice> _advices = [];
    /// <summary>
    /// Null until the first successful fetch; SettingFirebaseRemoteConfig returns early once it is
    /// set, so it is not fetched again by this instance.
    /// </summary>
    [ObservableProperty] private DashboardScreenRemoteConfig _remoteConfig;
    [ObservableProperty] private string _userName;
    /// <summary>
    /// The three counters stay null until SetTotalCountPawnsByTypeLoadPawns writes a count for
    /// their type.
    /// </summary>
    [ObservableProperty] private int? _activePawnCounter;
    [ObservableProperty] private int? _duePawnCounter;
    [ObservableProperty] private int? _expiredPawnCounter;
    #endregion

    #region Properties
    /// <summary>
    /// One flag per TypeLoadPawns value, all false at start; SetCountByTypeLoadPawns raises its
    /// type's flag while running and returns at once if the flag is already raised.
    /// </summary>
    private readonly Dictionary<TypeLoadPawns, bool> _isBusyDictionary = Enum.GetValues(typeof(TypeLoadPawns)).Cast<TypeLoadPawns>().ToDictionary(type => type, _ => false);
    public override string ScreenName => "TOP_TAP_EMPENOS";
    #endregion

    #region Constructor
    public DashboardPageViewModel(IUserSessionUseCases userSessionUseCases,
        IAdvicesUseCases advicesUseCases,
        IAlertService alertService,
    ILoadingService loadingService,
        INavigationService navigationService) : base(alertService, loadingService, navigationService)
    {
        _pawnRepository = DependencyService.Get<PawnRepository>();
        _userSessionUseCases = userSessionUseCases;
        _advicesUseCases = advicesUseCases;
    }
    #endregion

    #region Methods
    public async Task LoadUserName()
    {
        // Cached after the first successful lookup; a failed lookup leaves it empty, so the next
        // call tries again.
        if (!string.IsNullOrEmpty(UserName))
            return;

        var (success, userName) = await _userSessionUseCases.GetUsername();
        if (success)
            UserName = userName;
    }

    public async Task LoadMessageIfRememberEmail()
    {
        var (success, email) = await _userSessionUseCases.GetRememberedEmailAddress();
        // The preference records that the snack was already shown, and it is set before showing,
        // so the message appears once until the preference is cleared.
        var isRemember = Preferences.Get("RememberedEmailAddress", false);

        if (success && email is not null && AlertService is not null && !isRemember)
        {
            Preferences.Set("RememberedEmailAddress", true);
            // BeginInvokeOnMainThread queues the snack without waiting, so this method can return
            // before it is shown.
            MainThread.BeginInvokeOnMainThread(() => AlertService.ShowSnack(AppResources.RememberedUserTitle));
        }
    }

    public async Task LoadAdvices()
    {
        var (success, itemsAdvices, _) = await _advicesUseCases.GetAdvices();

        // On failure the previous list is kept unchanged.
        if (success)
            Advices.Reset(itemsAdvices);
    }

    protected override async Task SettingFirebaseRemoteConfig()
    {
        if (RemoteConfig is not null)
            return;

        var remoteConfig = await GetSettingsRemoteConfig<DashboardScreenRemoteConfig>(MinIntervalRemoteConfig);
        if (remoteConfig is not null)
            RemoteConfig = remoteConfig;
    }

    public Task SetCountByTypeLoadPawns(TypeLoadPawns type)
    {
        // The whole count runs on the thread pool; only the final write to the counter is
        // marshalled back to the main thread.
        return Task.Run(async () =>
        {
            if (_isBusyDictionary[type])
                return;

            try
            {
                _isBusyDictionary[type] = true;

                // When the repository reports this type as already executing, no count is made and
                // the counter keeps its value; the finally block still clears the busy flag.
                if (PawnRepository.IsExecuteTypeLoadPawns(type))
                    return;

                // Maps the view's load type to the repository's BalanceType; a type absent from
                // this map throws KeyNotFoundException, which the catch below logs.
                var balanceTypes = new Dictionary<TypeLoadPawns, BalanceType>
                {
                    { TypeLoadPawns.Active, BalanceType.Active },
                    { TypeLoadPawns.Due,  BalanceType.Due },
                    { TypeLoadPawns.Expired,  BalanceType.Expired },
                };

                var balanceType = balanceTypes[type];
                var (list, _, pagination) = await _pawnRepository.GetListPawns(balanceType, numberRecords: 10, page: 1);
                // Missing pagination is treated as a single page.
                var totalPages = pagination?.TotalPages ?? 1;
                // Example: with three pages of 10 records where the last holds 4, page one gives
                // 10 here, pages two and three add 10 and 4 below, and the counter becomes 24.
                int? totalPawns = list.Count;

                if (totalPages <= 1)
                {
                    await SetTotalCountPawnsByTypeLoadPawns(type, totalPawns);
                    return;
                }

                // Obtener operaciones de páginas adicionales
                var tasks = new List<Task>();
                // Starts at 2 because page one was already fetched above.
                for (int page = 2; page <= totalPages; page++)
                {
                    tasks.Add(CountPawnsOnPageAsync(balanceType, page));
                }

                await Task.WhenAll(tasks);

                // Consolidar resultados
                totalPawns += tasks.Sum(t => ((Task<int>)t).Result);
                await SetTotalCountPawnsByTypeLoadPawns(type, totalPawns); 
            }
            catch (Exception exc)
            {
                LogReporter.Report(exc);
            }
            finally
            {
                // Runs on every path, including the early return after the repository check, so
                // the type can be counted again later.
                _isBusyDictionary[type] = false;
            }
        });
    }

    public Task Load()
    {
        return ExecuteTaskSafely(async () =>
        {
            // All ten tasks start at once and WhenAll waits for every one of them, so the loading
            // state lasts as long as the slowest task, including the popup delay in
            // ShowAvailableHours.
            await Task.WhenAll(
                SettingFirebaseRemoteConfig(),
                LoadAdvices(),
                LoadUserName(),
                LoadMessageIfRememberEmail(),
                SetCountByTypeLoadPawns(TypeLoadPawns.Active),
                SetCountByTypeLoadPawns(TypeLoadPawns.Due),
                SetCountByTypeLoadPawns(TypeLoadPawns.Expired),
                AppUpdateCheckerService.UpdateAvailabilityCheck(NotificationType.Dashboard),
                ShowAvailableHours(),
                RegisterTokenNotification()
            );
        }, true, true, false);
    }

    private async Task ShowAvailableHours()
    {
        // The preference defaults to true, so the popup shows on the first load and is switched
        // off only after it has been shown.
        if (Preferences.Get("ShowModalWorkingHours", true) && NavigationService is not null)
        {
            // A three-second wait before the popup, which also holds Load's WhenAll open for that
            // long.
            await Task.Delay(TimeSpan.FromSeconds(3));
            await MainThread.InvokeOnMainThreadAsync(()=> NavigationService.ShowPopup(new DuringWorkHoursModal()));

            Preferences.Set("ShowModalWorkingHours", false);
        }       
    }
    #endregion

    #region Commands
    [RelayCommand]
    private Task TouchInformation(string url)
    {
        return ExecuteTaskSafely(async () =>
        {
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                // A null, relative or malformed url throws here, and the exception goes to
                // ExecuteTaskSafely.
                var uri = new Uri(url);
                // Schemes the device cannot open are skipped silently.
                if (await Launcher.Default.CanOpenAsync(uri))
                    await Launcher.Default.OpenAsync(uri);
            });
        }, true, true, true);
    }

    [RelayCommand]
    private Task TouchSimulator()
    {
        return ExecuteTaskSafely(async () =>
        {
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                if (NavigationService is not null)
                {
                    // The analytics click is reported before navigation starts.
                    ReportAnalyticsClickButton("calculate_loan", SimulateButtonTitle);

                    await NavigationService.GoTo(PageType.LoanPaymentSimulator);
                }

            });

        }, true, false, true);
    }

    [RelayCommand]
    private async Task GoToTabPawn(TypeFilters tab)
    {
        // With no current shell nothing happens, including no analytics report.
        if (SimpleShell.Current is not null)
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                ReportAnalyticsClickButton("consulta_boletas",
                     tab.GetDescription());

                // The leading "//" makes this an absolute route into PawnsTab; the tab's
                // description is used both as the sub-route and as the analytics label.
                await SimpleShell.Current.GoToAsync($"//PawnsTab/{tab.GetDescription()}");
            });

    }
    #endregion

    #region Overrides
    public override void OnNavigatedTo()
    {
        // Load is not awaited, so this returns while loading continues in the background.
        Load();
        ReportAnalyticsTappedTab();
    }
    #endregion

    #region CountValues
    private async Task<int> CountPawnsOnPageAsync(BalanceType balanceType, int page)
    {
        // Uses the same page size of 10 as the first request in SetCountByTypeLoadPawns, so page
        // numbers match the reported TotalPages.
        var (itemsPawns, _, _) = await _pawnRepository.GetListPawns(balanceType, numberRecords: 10, page: page);
        // A null list counts as zero.
        return itemsPawns?.Count ?? 0;
    }

    private async Task SetTotalCountPawnsByTypeLoadPawns(TypeLoadPawns type, int? total)
    {
        // The counter setters raise change notifications that bound views observe, so the write
        // happens on the main thread.
        await MainThread.InvokeOnMainThreadAsync(() =>
        {
            // A type other than these three leaves every counter unchanged.
            if (type == TypeLoadPawns.Active)
                ActivePawnCounter = total;
            else if (type == TypeLoadPawns.Due)
                DuePawnCounter = total;
            else if (type == TypeLoadPawns.Expired)
                ExpiredPawnCounter = total;
        });
    }
    #endregion

    #region token register
    private async Task RegisterTokenNotification()
    {
        // The status is set only after the API returns a registry response, so an unsuccessful
        // attempt is retried on the next Load.
        if (_userSessionUseCases.GetStartLoadStatus(StartLoadSession.Notifications))
            return;

        // Running in a background thread to avoid UI block
        await Task.Run(async () =>
        {
            try
            {
                string tokenFirebase = string.Empty;
                string tokenAzure = string.Empty;
                var isRegistered = false;
                bool isChangeFirebaseToken = false;

                // Missing keys keep the defaults of false and empty strings.
                if (Preferences.ContainsKey("IsChangeFirebaseToken"))
                    isChangeFirebaseToken = Preferences.Get("IsChangeFirebaseToken", false);

                if (Preferences.ContainsKey("FirebaseToken"))
                    tokenFirebase = Preferences.Get("FirebaseToken", string.Empty);

                if (Preferences.ContainsKey("AzureToken"))
                    tokenAzure = Preferences.Get("AzureToken", string.Empty);

                var (hasNoCredential, noCredential) = await _userSessionUseCases.GetNoCredential();
                var idClient = await _userSessionUseCases.GetIdClient();
                // Registration runs only when both the no-credential lookup and the client id
                // lookup succeed.
                if (hasNoCredential && idClient.status)
                {
                    var tokenRegister = await DependencyService
                        .Get<IApiManager>()
                        .TokenRegistration(idClient.value, tokenFirebase, tokenAzure, noCredential);

                    // Marks notifications as done as soon as the API call returns a response,
                    // whatever the outcome of the hub posts below.
                    if (tokenRegister.tokenRegistryResponse is not null)
                        _userSessionUseCases.SetStartLoadStatus(StartLoadSession.Notifications, true);

                    // ItIsRegisteredAH is written by PostXmlData after a 200 response.
                    if (Preferences.ContainsKey("ItIsRegisteredAH"))
                        isRegistered = Preferences.Get("ItIsRegisteredAH", false);

                    // The Apple payload puts the Azure token into both Tags and DeviceToken.
                    if (DeviceInfo.Platform == DevicePlatform.iOS && !isRegistered)
                        await PostXmlData("/registrations/?api-version=2015-01",
                            string.Format(
                                @"<?xml version=""1.0"" encoding=""utf-8""?><entry xmlns=""http://www.w3.org/2005/Atom""> <content type=""application/xml""> <AppleRegistrationDescription xmlns:i=""http://www.w3.org/2001/XMLSchema-instance"" xmlns=""http://schemas.microsoft.com/netservices/2010/10/servicebus/connect""> <Tags>{0}</Tags> <DeviceToken>{0}</DeviceToken>  </AppleRegistrationDescription> </content></entry>",
                                tokenAzure));

                    // By C# precedence this reads (Android && !isRegistered) ||
                    // isChangeFirebaseToken, so a changed Firebase token sends the Gcm payload on
                    // any platform even when already registered; Tags gets the Azure token and
                    // GcmRegistrationId the Firebase token.
                    if (DeviceInfo.Platform == DevicePlatform.Android && !isRegistered || isChangeFirebaseToken == true)
                        await PostXmlData("/registrations/?api-version=2015-01",
                            string.Format(
                                @"<?xml version=""1.0"" encoding=""utf-8""?><entry xmlns=""http://www.w3.org/2005/Atom"">    <content type=""application/xml""> <GcmRegistrationDescription xmlns:i=""http://www.w3.org/2001/XMLSchema-instance"" xmlns=""http://schemas.microsoft.com/netservices/2010/10/servicebus/connect""> <Tags>{0}</Tags> <GcmRegistrationId>{1}</GcmRegistrationId>  </GcmRegistrationDescription> </content></entry>",
                                tokenAzure, tokenFirebase));
                }
            }
            catch (Exception exc)
            {
                LogReporter.Report(exc);
            }
        });
    }

    public async Task PostXmlData(string destinationUrl, string requestXml)
    {
        try
        {
            // The Authorization header value comes from PushNotificationHelper.
            string authorization = PushNotificationHelper.CreateTokenAzureHubNotification();
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(GartaTra.Domain.ServerUrl.Of("https://notificationhub-prod.example/notificationhub-prod" + destinationUrl));
            byte[] bytes = Encoding.ASCII.GetBytes(requestXml);
            request.ContentType = "application/atom+xml";
            request.Headers["Authorization"] = authorization;
            request.Headers["x-ms-version"] = "2015-01";
            // ContentLength is taken from the encoded byte count, so the header matches the body
            // written below.
            request.ContentLength = bytes.Length;
            request.Method = "POST";

            // The request stream is closed before GetResponse, which sends the request and waits
            // synchronously; error statuses make GetResponse throw a WebException that the catch
            // logs.
            Stream requestStream = await request.GetRequestStreamAsync();
            await requestStream.WriteAsync(bytes, 0, bytes.Length);
            requestStream.Close();
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            // Only status 200 records the registration; any other status leaves both preference
            // flags unchanged.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                // Setting ItIsRegisteredAH stops later loads from posting again, and clearing
                // IsChangeFirebaseToken ends the forced repost.
                Preferences.Set("ItIsRegisteredAH", true);
                Preferences.Set("IsChangeFirebaseToken", false);
                string responseString = new StreamReader(response.GetResponseStream()).ReadToEnd();
                XmlDocument doc = new XmlDocument();
                (DeviceRegistration? registrationAH, string json) ahResponse = (null, string.Empty);

                doc.LoadXml(responseString);
                // The XML reply is turned into JSON with Newtonsoft and then deserialized, so
                // DeviceRegistration's nested entry and content properties follow the XML element
                // names.
                ahResponse.json = JsonConvert.SerializeXmlNode(doc);
                ahResponse.registrationAH = JsonConvert.DeserializeObject<DeviceRegistration>(ahResponse.json);

                // iOS reads the Apple description and Android the Gcm one; both write to the same
                // ETag and RegistrationId keys.
                if (DeviceInfo.Platform == DevicePlatform.iOS && ahResponse.registrationAH != null)
                {
                    Preferences.Set("ETag", ahResponse.registrationAH.entry.content.AppleRegistrationDescription.ETag);
                    Preferences.Set("RegistrationId", ahResponse.registrationAH.entry.content.AppleRegistrationDescription.RegistrationId);
                }

                if (DeviceInfo.Platform == DevicePlatform.Android && ahResponse.registrationAH != null)
                {
                    Preferences.Set("ETag", ahResponse.registrationAH.entry.content.GcmRegistrationDescription.ETag);
                    Preferences.Set("RegistrationId", ahResponse.registrationAH.entry.content.GcmRegistrationDescription.RegistrationId);
                }
            }
        }
        catch (Exception exc)
        {
            // Failures are logged and not rethrown, so callers always see a completed task.
            LogReporter.Report(exc);
        }
    }
    #endregion
}
