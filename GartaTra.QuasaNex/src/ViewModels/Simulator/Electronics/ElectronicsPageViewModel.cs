/*
 * Runs a step-by-step picker page for electronics simulations, where each step is a catalog list
 * loaded after the previous step has a selection. Initialize loads list 1, and choosing an item in
 * step n clears every later selection and calls SetListPicker(n + 1). SetListPicker shows a
 * loading popup while ConsumeService clears the later lists, fetches data through the overridable
 * GetElectronicService, and fills or flags the matching list on the main thread. ScreenType sets
 * how many steps there are, and CanOpenSimulation enables OpenSimulation only once the last step
 * has a selection.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.QuasaNex.Resources.Strings;
using System.Collections.ObjectModel;
using GartaTra.Domain.Enums.Simulator;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels.Simulator.Electronics;
using GartaTra.Domain.Models.Simulator;
using GartaTra.Legacy.Models;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.Legacy.Services.Models.Originacion;
using GartaTra.UI.Popups;
using Mopups.Services;
using GartaTra.QuasaNex.Views.Simulator.Modals;

namespace GartaTra.QuasaNex.ViewModels.Simulator.Electronics;

public partial class ElectronicsPageViewModel : BasePageViewModel, IElectronicsPageViewModel
{
    /// <summary>
    /// Resolved through the DependencyService locator when the instance is built, unlike the
    /// session use cases, which come in through the constructor.
    /// </summary>
    protected readonly IApiManager apiManager = DependencyService.Get<IApiManager>();
    private readonly IUserSessionUseCases _userSessionUseCases;

    /// <summary>
    /// Each of the six selections has a generated OnXItemSelectedChanged handler, and setting one
    /// to a non-null item triggers the loading of the next step.
    /// </summary>
    [ObservableProperty]
    private CatalogData? _firstItemSelected;

    [ObservableProperty]
    private CatalogData? _secondItemSelected;

    [ObservableProperty]
    private CatalogData? _thirdItemSelected;

    [ObservableProperty]
    private CatalogData? _fourthItemSelected;

    [ObservableProperty]
    private CatalogData? _fifthItemSelected;

    [ObservableProperty]
    private CatalogData? _sixthItemSelected;

    /// <summary>
    /// Decides how many steps the page has: six for Laptops, five for Screens and Tablets, four for
    /// Phones and Consoles.
    /// </summary>
    [ObservableProperty]
    private ElectronicsType _screenType;

    [ObservableProperty]
    private string _abbreviation = string.Empty;

    /// <summary>
    /// Initialize sets only the first two titles, and nothing shown here assigns the other four.
    /// </summary>
    [ObservableProperty]
    private string _firstPropertyTitle = string.Empty;

    [ObservableProperty]
    private string _secondPropertyTitle = string.Empty;

    [ObservableProperty]
    private string _thirdPropertyTitle = string.Empty;

    [ObservableProperty]
    private string _fourthPropertyTitle = string.Empty;

    [ObservableProperty]
    private string _fifthPropertyTitle = string.Empty;

    [ObservableProperty]
    private string _sixthPropertyTitle = string.Empty;

    /// <summary>
    /// Hidden steps are shown again only by FillList or SetError for that step.
    /// </summary>
    [ObservableProperty]
    private bool _isFirstPropertyVisible;

    [ObservableProperty]
    private bool _isSecondPropertyVisible;

    [ObservableProperty]
    private bool _isThirdPropertyVisible;

    [ObservableProperty]
    private bool _isFourthPropertyVisible;

    [ObservableProperty]
    private bool _isFifthPropertyVisible;

    [ObservableProperty]
    private bool _isSixthPropertyVisible;

    /// <summary>
    /// There are flags for steps 1 to 5 only. GoBack reads IsFirstPropertyValid to decide whether
    /// the brand catalog has loaded.
    /// </summary>
    [ObservableProperty]
    private bool _isFirstPropertyValid;

    [ObservableProperty]
    private bool _isSecondPropertyValid;

    [ObservableProperty]
    private bool _isThirdPropertyValid;

    [ObservableProperty]
    private bool _isFourthPropertyValid;

    [ObservableProperty]
    private bool _isFifthPropertyValid;

    /// <summary>
    /// Set to the catalog loading message by SetError and reset to empty by FillList.
    /// </summary>
    [ObservableProperty]
    private string _errorFirst = string.Empty;

    [ObservableProperty]
    private string _errorSecond = string.Empty;

    [ObservableProperty]
    private string _errorThird = string.Empty;

    [ObservableProperty]
    private string _errorFourth = string.Empty;

    [ObservableProperty]
    private string _errorFifth = string.Empty;

    [ObservableProperty]
    private string _stepTitle = string.Empty;

    [ObservableProperty]
    private string _stepSubTitle = string.Empty;

    /// <summary>
    /// Bound lists for each step. They are cleared and refilled in place by ClearLists and
    /// FillList, so the collection instances are not replaced.
    /// </summary>
    [ObservableProperty]
    private ObservableCollection<CatalogData> _firstItems = [];

    [ObservableProperty]
    private ObservableCollection<CatalogData> _secondItems = [];

    [ObservableProperty]
    private ObservableCollection<CatalogData> _thirdItems = [];

    [ObservableProperty]
    private ObservableCollection<CatalogData> _fourthItems = [];

    [ObservableProperty]
    private ObservableCollection<CatalogData> _fifthItems = [];

    [ObservableProperty]
    private ObservableCollection<CatalogData> _sixthItems = [];

    public ElectronicsPageViewModel(
        INavigationService navigationService,
        IAlertService alertService,
        ILoadingService loadingService,
        IUserSessionUseCases userSessionUseCases)
        : base(navigationService,
            alertService, loadingService)
    {
        _userSessionUseCases = userSessionUseCases;
        // Both calls run during construction, so the first catalog load is already queued when the
        // constructor returns.
        InitializeErrorAlert();
        Initialize();
    }

    public override void Initialize()
    {
        base.Initialize();
        // Returns early when the first list already has items, so calling Initialize again does
        // not reload it or repeat the reminder popup.
        if (FirstItems.Count > 0)
            return;
        IsFirstPropertyVisible = true;
        IsSecondPropertyVisible = false;
        FirstPropertyTitle = AppResources.WhatIsTheBrandTitle;
        SecondPropertyTitle = AppResources.WhatIsTheModelTitle;
        
        // Dispatched to the main thread, which means the load starts after the constructor and the
        // rest of Initialize have finished.
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            await SetListPicker(1);
            // The reminder is offered only when the brand list actually received items. It is not
            // shown after an error or after an empty or null result.
            if (FirstItems.Count > 0)
                await OpenModalRemindSimulator();
        });
    }

    /// <summary>
    /// The step that completes a simulation depends on ScreenType: sixth for Laptops, fifth for
    /// Screens and Tablets, fourth for Phones and Consoles. Any other type never enables the command.
    /// </summary>
    public bool CanOpenSimulation()
    {
        // Object.Equals with null is true only when the selection is null, so each arm checks that
        // the final step has a selection.
        return ScreenType switch
        {
            ElectronicsType.Laptops => !Equals(SixthItemSelected, null),
            ElectronicsType.Screens => !Equals(FifthItemSelected, null),
            ElectronicsType.Phones => !Equals(FourthItemSelected, null),
            ElectronicsType.Consoles => !Equals(FourthItemSelected, null),
            ElectronicsType.Tablets => !Equals(FifthItemSelected, null),
            _ => false
        };
    }

    [RelayCommand(CanExecute = nameof(CanOpenSimulation))]
    private Task OpenSimulation()
    {
        // The base NavigateToSimulationPage returns a completed task, so without an override the
        // command finishes without navigating.
        return NavigateToSimulationPage();
    }

    public override async Task GoBack()
    {
        // Both the user id used in the analytics events and the status flag come from one session
        // lookup. A false status skips the popup and goes straight back.
        var (status, idClient) = await _userSessionUseCases.GetIdClient();
        // IsFirstPropertyValid becomes true only after FillList(1) succeeds, so the exit popup
        // appears only once the brand catalog has loaded.
        if (status && IsFirstPropertyValid)
        {
            var popup = new ExitSimulatorModal
            {
                PrimaryButtonText = AppResources.SimulateAnotherItemTitle,
                SecondaryButtonText = AppResources.ExitTitle,
                Source = "https://content-service.example/exit-simulation/15"
            };
            // The primary button reports the event, closes the popup, and then leaves the page
            // through the base GoBack.
            popup.PrimaryCommand = new Command(async void () =>
            {
                Dictionary<string, object> parameters = new()
                {
                    { "action", AppResources.SimulateAnotherItemTitle },
                    { "user_id", idClient ?? string.Empty },
                    { "screen_name", Title ?? ScreenName }
                };
                ReportAnalytics("click", parameters);
                await popup.Close();
                await base.GoBack();
            });
            // The close button reports the event and closes the popup but does not navigate, so
            // the user stays on the page.
            popup.CloseCommand = new Command(async void () =>
            {
                Dictionary<string, object> parameters = new()
                {
                    { "action", AppResources.ExitTitle },
                    { "user_id", idClient ?? string.Empty },
                    { "screen_name", Title ?? string.Empty }
                };
                ReportAnalytics("click", parameters);
                await popup.Close();
            });
            if (NavigationService != null)
                await NavigationService.ShowPopup(popup);
        }
        else
            await base.GoBack();
    }

    partial void OnFirstItemSelectedChanged(CatalogData? value)
    {
        // Returning on null matters because the handlers above set later selections to null. Those
        // setters call the later handlers with null, and this check keeps them from starting loads
        // of their own.
        if (value == null)
            return;
        // Runs on the main thread because it changes bound properties and pushes the loading popup
        // through SetListPicker.
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            SecondItemSelected = null;
            IsSecondPropertyVisible = false;
            ThirdItemSelected = null;
            IsThirdPropertyVisible = false;
            FourthItemSelected = null;
            IsFourthPropertyVisible = false;
            FifthItemSelected = null;
            IsFifthPropertyVisible = false;
            SixthItemSelected = null;
            await SetListPicker(2);
            // Called after the load because clearing the later selections can disable the command
            // again.
            OpenSimulationCommand.NotifyCanExecuteChanged();
        });
    }

    partial void OnSecondItemSelectedChanged(CatalogData? value)
    {
        if (value == null)
            return;
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            ThirdItemSelected = null;
            IsThirdPropertyVisible = false;
            FourthItemSelected = null;
            IsFourthPropertyVisible = false;
            FifthItemSelected = null;
            IsFifthPropertyVisible = false;
            SixthItemSelected = null;
            await SetListPicker(3);
            OpenSimulationCommand.NotifyCanExecuteChanged();
        });
    }

    partial void OnThirdItemSelectedChanged(CatalogData? value)
    {
        if (value == null)
            return;
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            FourthItemSelected = null;
            IsFourthPropertyVisible = false;
            FifthItemSelected = null;
            IsFifthPropertyVisible = false;
            SixthItemSelected = null;
            await SetListPicker(4);
            OpenSimulationCommand.NotifyCanExecuteChanged();
        });
    }

    /// <summary>
    /// Phones and Consoles stop at the fourth step, so only Screens, Tablets and Laptops load a fifth list
    /// here.
    /// </summary>
    partial void OnFourthItemSelectedChanged(CatalogData? value)
    {
        if (value == null)
            return;
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            FifthItemSelected = null;
            IsFifthPropertyVisible = false;
            SixthItemSelected = null;
            // Phones and Consoles still reach the command refresh below, which enables
            // OpenSimulation once the fourth selection is set.
            if ((ScreenType == ElectronicsType.Screens) || (ScreenType == ElectronicsType.Tablets) ||
                (ScreenType == ElectronicsType.Laptops))
                await SetListPicker(5);
            OpenSimulationCommand.NotifyCanExecuteChanged();
        });
    }

    /// <summary>
    /// Only Laptops go on to a sixth step; for other types this just refreshes the command state.
    /// </summary>
    partial void OnFifthItemSelectedChanged(CatalogData? value)
    {
        if (value == null)
            return;
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            if ((ScreenType == ElectronicsType.Laptops))
                await SetListPicker(6);
            OpenSimulationCommand.NotifyCanExecuteChanged();
        });
    }

    public async Task SetListPicker(int value)
    {
        // The loading popup covers the whole fetch. The work runs on a thread-pool task, and
        // ConsumeService sends each UI change back to the main thread.
        await MopupService.Instance.PushAsync(new LoadingPopup(),true);
        await Task.Run(async () =>
        {
            await ConsumeService(value);
        });
        // Exceptions thrown in ConsumeService's try block are caught there, so this pop is still
        // reached after a failed load.
        await MopupService.Instance.PopAsync(true);
    }

    /// <summary>
    /// Clears the list at the given index and every later one. For example, ClearLists(3) empties
    /// lists 3 to 6 and hides steps 3 to 6, while steps 1 and 2 keep their items.
    /// </summary>
    private void ClearLists(int index)
    {
        switch (index)
        {
            // Index 1 empties every list but leaves visibility untouched, while Initialize sets
            // which steps are visible.
            case 1:
                FirstItems.Clear();
                SecondItems.Clear();
                ThirdItems.Clear();
                FourthItems.Clear();
                FifthItems.Clear();
                SixthItems.Clear();
                break;
            case 2:
                SecondItems.Clear();
                IsSecondPropertyVisible = false;
                ThirdItems.Clear();
                IsThirdPropertyVisible = false;
                FourthItems.Clear();
                IsFourthPropertyVisible = false;
                FifthItems.Clear();
                IsFifthPropertyVisible = false;
                SixthItems.Clear();
                IsSixthPropertyVisible = false;
                break;
            case 3:
                ThirdItems.Clear();
                IsThirdPropertyVisible = false;
                FourthItems.Clear();
                IsFourthPropertyVisible = false;
                FifthItems.Clear();
                IsFifthPropertyVisible = false;
                SixthItems.Clear();
                IsSixthPropertyVisible = false;
                break;
            case 4:
                FourthItems.Clear();
                IsFourthPropertyVisible = false;
                FifthItems.Clear();
                IsFifthPropertyVisible = false;
                SixthItems.Clear();
                IsSixthPropertyVisible = false;
                break;
            case 5:
                FifthItems.Clear();
                IsFifthPropertyVisible = false;
                SixthItems.Clear();
                IsSixthPropertyVisible = false;
                break;
            // Index 6, and any other value, clears only the sixth list.
            default:
                SixthItems.Clear();
                IsSixthPropertyVisible = false;
                break;
        }
    }

    /// <summary>
    /// Appends rather than replaces, which relies on ClearLists having emptied the list earlier in
    /// ConsumeService. It then marks the step visible and valid and clears its error. Values other
    /// than 1 to 5 change nothing.
    /// </summary>
    private void FillList(int value, List<CatalogData> items)
    {
        switch (value)
        {
            case 1:
                items.ForEach(FirstItems.Add);
                IsFirstPropertyVisible = true;
                IsFirstPropertyValid = true;
                ErrorFirst = string.Empty;
                break;
            case 2:
                items.ForEach(SecondItems.Add);
                IsSecondPropertyVisible = true;
                IsSecondPropertyValid = true;
                ErrorSecond = string.Empty;
                break;
            case 3:
                items.ForEach(ThirdItems.Add);
                IsThirdPropertyVisible = true;
                IsThirdPropertyValid = true;
                ErrorThird = string.Empty;
                break;
            case 4:
                items.ForEach(FourthItems.Add);
                IsFourthPropertyVisible = true;
                IsFourthPropertyValid = true;
                ErrorFourth = string.Empty;
                break;
            case 5:
                items.ForEach(FifthItems.Add);
                IsFifthPropertyVisible = true;
                IsFifthPropertyValid = true;
                ErrorFifth = string.Empty;
                break;
        }
    }

    /// <summary>
    /// Keeps the failed step visible while marking it invalid, so its error text can be shown in
    /// place of the list. Values other than 1 to 5 change nothing.
    /// </summary>
    private void SetError(int value)
    {
        switch (value)
        {
            case 1:
                IsFirstPropertyValid = false;
                IsFirstPropertyVisible = true;
                ErrorFirst = AppResources.LoadingErrorCatalog;
                break;
            case 2:
                IsSecondPropertyValid = false;
                IsSecondPropertyVisible = true;
                ErrorSecond = AppResources.LoadingErrorCatalog;
                break;
            case 3:
                IsThirdPropertyValid = false;
                IsThirdPropertyVisible = true;
                ErrorThird = AppResources.LoadingErrorCatalog;
                break;
            case 4:
                IsFourthPropertyValid = false;
                IsFourthPropertyVisible = true;
                ErrorFourth = AppResources.LoadingErrorCatalog;
                break;
            case 5:
                IsFifthPropertyValid = false;
                IsFifthPropertyVisible = true;
                ErrorFifth = AppResources.LoadingErrorCatalog;
                break;
        }
    }

    /// <summary>
    /// Keeps the registry order. Description becomes Name, RegKey becomes Value, and Id is copied
    /// as it stands.
    /// </summary>
    private List<CatalogData> ToCatalogData(ElectronicsSimulatorPropertiesData item)
    {
        return item.Registries.AsEnumerable().Select(res => new CatalogData
        {
            Name = res.Description,
            Value = res.RegKey,
            Id = res.Id
        }).ToList();
    }

    /// <summary>
    /// Nothing is reported when the session lookup returns a false status.
    /// </summary>
    public async Task SetAnalytics(string name)
    {
        var (status, idClient) = await _userSessionUseCases.GetIdClient();
        if (status)
            ReportAnalytics($"Simulacion {name}", GetParams(idClient ?? string.Empty));
    }

    /// <summary>
    /// Builds analytics parameters from the current selections, with an empty string for each
    /// unselected step. spec_5 is sent only for Screens, Tablets and Laptops, and spec_6 only for Laptops.
    /// </summary>
    private Dictionary<string, object> GetParams(string clientId)
    {
        Dictionary<string, object> parameters = new()
        {
            { "step", "0 Simulador" },
            { "user_id", clientId },
            { "spec_1", FirstItemSelected?.Name ?? string.Empty },
            { "spec_2", SecondItemSelected?.Name ?? string.Empty },
            { "spec_3", ThirdItemSelected?.Name ?? string.Empty },
            { "spec_4", FourthItemSelected?.Name ?? string.Empty },
            { "screen_name", Title ?? string.Empty },
        };
        // For example, a Phones page with three selections sends spec_1 to spec_3 as names and
        // spec_4 as an empty string, with no spec_5 or spec_6 keys.
        if (ScreenType is ElectronicsType.Screens or ElectronicsType.Tablets
            or ElectronicsType.Laptops)
        {
            if (ScreenType is ElectronicsType.Laptops)
                parameters.Add("spec_6", SixthItemSelected?.Name ?? string.Empty);
            parameters.Add("spec_5", FifthItemSelected?.Name ?? string.Empty);
        }

        return parameters;
    }

    private async Task ConsumeService(int value)
    {
        try
        {
            // Clearing comes first, on the main thread, so old items from an earlier selection
            // never stay next to the new request's result.
            await MainThread.InvokeOnMainThreadAsync(() => { ClearLists(value); });
            var (response, error) = await GetElectronicService(value);
            // The final step of each screen type is loaded only for its call to
            // GetElectronicService; its result is never put into a list, so Laptops stop at 6,
            // Screens and Tablets at 5, Phones and Consoles at 4, matching CanOpenSimulation.
            if ((ScreenType == ElectronicsType.Laptops && value == 6) ||
                ((ScreenType == ElectronicsType.Screens || ScreenType == ElectronicsType.Tablets) && value == 5) || 
                ((ScreenType == ElectronicsType.Phones || ScreenType == ElectronicsType.Consoles) && value == 4))
                return;
            // A null response with no error matches neither this check nor the one below. In that
            // case the step stays cleared and hidden, with no error shown.
            if (error != null || response?.Registries.Count == 0)
            {
                await MainThread.InvokeOnMainThreadAsync(() => { SetError(value); });
                return;
            }

            // Converting the response with ToCatalogData inside the main-thread call keeps both
            // the mapping and the list update in one dispatch.
            if (response?.Registries.Count > 0)
                await MainThread.InvokeOnMainThreadAsync(() => { FillList(value, ToCatalogData(response)); });
        }
        catch (Exception e)
        {
            // Any failure is logged and shown as a generic alert. The step keeps whatever state
            // ClearLists left it in.
            LogReporter.Report(e);
            HandleAlertError(AppResources.GenericAlertMessage);
        }
    }

    public virtual Task NavigateToSimulationPage()
    {
        return Task.CompletedTask;
    }

    public virtual Task<(ElectronicsSimulatorPropertiesData? Result, GenericErrorResponse? Error)>
        GetElectronicService(int value)
    {
        // The default result is (null, null), which ConsumeService treats as no data and no error,
        // so every list stays empty unless this method is overridden.
        return Task.FromResult<(ElectronicsSimulatorPropertiesData? response, GenericErrorResponse? error)>((null, null));
    }

    private async Task OpenModalRemindSimulator()
    {

        // The reminder is shown unless the stored preference is true. A missing key counts as
        // false.
        if(!Preferences.Get("DontShowModalInfoSimulator", false))
        {
            if (NavigationService != null)
            {
                await NavigationService.ShowPopup(new SimulatorRemindModal());
            }
        }
    }


}
