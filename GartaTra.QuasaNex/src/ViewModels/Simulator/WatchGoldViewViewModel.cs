/*
 * Drives a gold watch appraisal form: the user types a weight in grams and picks a carat grade
 * from a catalog, and the payment-scheme command opens the simulator decision page once both are
 * valid. Initialize loads the carat list on a background task behind a loading popup, and
 * InitializeLists moves results back onto the main thread. Each weight edit passes a loose digit
 * filter and then CheckValidWeight, which sets IsValidWeight and ErrorWeight. Those values and
 * SelectedCaratage decide CanOpenPaymentScheme, so every change re-notifies the command.
 */
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Mopups.Services;
using GartaTra.QuasaNex.Extensions;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Simulator;
using GartaTra.Domain.Models.Simulator;
using GartaTra.Domain.Parameters;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.UI.Popups;
using Caratage = GartaTra.Domain.Models.Simulator.Caratage;
using HelpInformationBottomSheetEltenor = GartaTra.UI.Popups.HelpInformationBottomSheetEltenor;

namespace GartaTra.QuasaNex.ViewModels.Simulator;

public partial class WatchGoldViewViewModel : BasePageViewModel, IWatchGoldViewViewModel, IBaseSimulatorViewModel
{
    public override string ScreenName => "SIMULADOR_RELOJES";

    [ObservableProperty] private string _weight = string.Empty;
    [ObservableProperty] private Caratage _selectedCaratage;
    [ObservableProperty] private string _errorWeight = string.Empty;
    [ObservableProperty] private string _errorCaratage = string.Empty;
    [ObservableProperty] private bool _isValidWeight;
    [ObservableProperty] private bool _isValid;
    [ObservableProperty] public ObservableCollection<Caratage> _caratages = new();

    /// <summary>
    /// Resolved through DependencyService in the constructor, unlike the services handed to the
    /// base class.
    /// </summary>
    private readonly IApiManager? apiManager;

    public WatchGoldViewViewModel(
        INavigationService navigationService,
        ILoadingService loadingService,
        IAlertService alertService) : base(navigationService, alertService, loadingService)
    {
        apiManager = Microsoft.Maui.Controls.DependencyService.Get<IApiManager>();
        InitializeErrorAlert();
    }

    public override void Initialize()
    {
        base.Initialize();

        // InitializeLists appends to Caratages, so loading again would duplicate grades; after a
        // failed load the list stays empty and the next Initialize retries.
        if (Caratages.Count > 0) return;

        // The popup is shown and removed on the main thread while the catalog call runs on the
        // thread pool; InitializeLists catches its own exceptions, so PopAsync is still reached on
        // failure.
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            await MopupService.Instance.PushAsync(new LoadingPopup());
            await Task.Run(InitializeLists);
            await MopupService.Instance.PopAsync();
        });
    }

    private bool CanOpenPaymentScheme()
    {
        if (IsBusy) return false;

        // CheckValidWeight is re-run here and also refreshes ErrorWeight as a side effect; an
        // empty weight disables the command without showing an error.
        if (!string.IsNullOrEmpty(Weight))
        {
            CheckValidWeight(Weight);
            return IsValidWeight
                   && SelectedCaratage != null;
        }

        return false;
    }

    [RelayCommand(CanExecute = nameof(CanOpenPaymentScheme))]
    private Task OpenPaymentScheme()
    {
        const string eventName = "calculadora_relojes";

        var parameters = new Dictionary<string, object>
        {
            {"platform", DeviceInfo.Platform.ToString()},
            {"screen_name", ScreenName},
            {"material", "oro"},
            {"kilataje", SelectedCaratage?.Name ?? string.Empty},
            {"peso_aproximado", Weight},
        };

        ReportAnalytics(eventName, parameters);

        // SubHeader joins carat, weight and the grams abbreviation, e.g. "14K", "12.5" gives "14K
        // 12.5 " followed by that abbreviation; the remaining fixed and zero values are passed as
        // they stand.
        var toNavigateParameters = new Dictionary<string, object>
        {
            {"FromView", "WatchesView"},
            {"Header", AppResources.WatchGoldTitle},
            {"SubHeader", $"{SelectedCaratage?.Name} {Weight} {AppResources.GramsAbTitle}"},
            {"Weight", Weight},
            {"MaterialDescription", string.Empty},
            {"CaratageDescription", SelectedCaratage?.Description ?? string.Empty},
            {"ConditionAbbreviation", string.Empty},
            {"SubBranch", 56},
            {"Cost", 0},
            {"FamilyId", 0},
            {"TypeId", 0},
            {"Quantity", "0"},
        };

        return ExecuteTaskSafely(
            async () =>
            {
                if (NavigationService != null)
                {
                    await MainThread.InvokeOnMainThreadAsync(async () =>
                    {
                        await NavigationService.GoTo(PageType.SimulatorDecision, toNavigateParameters.ToIParameters());
                    });
                }
            });
    }

    [RelayCommand]
    private async Task OpenInfo()
    {
        var popup = new HelpInformationBottomSheetEltenor()
        {
            IconSource = "\ue949",
            Title = AppResources.HelpInfoTitle,
            Description = AppResources.HelpInfoDescriptionTitle,
            Sample1 = AppResources.HelpInfoSample1,
            Sample2 = AppResources.HelpInfoSample2
        };

        if (NavigationService != null)
        {
            await MainThread.InvokeOnMainThreadAsync(async () => await NavigationService.ShowPopup(popup));
        }
    }

    partial void OnSelectedCaratageChanged(Caratage value)
    {
        // The selected grade is one input of CanOpenPaymentScheme, so the command's enabled state
        // is re-evaluated on the main thread.
        MainThread.BeginInvokeOnMainThread(() => OpenPaymentSchemeCommand?.NotifyCanExecuteChanged());
    }

    partial void OnWeightChanged(string? oldValue, string newValue)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            // Unanchored, so any text containing a digit matches (e.g. "a1" or "12.345"); only
            // digit-free input is rejected here, and the strict format is left to
            // CheckValidWeight.
            var regexString = @"(-?[0-9]+(\.[0-9]+)?)";
            var regex = new Regex(regexString!, RegexOptions.None, TimeSpan.FromMilliseconds(100));

            if (regex.IsMatch(newValue))
            {
                CheckValidWeight(newValue);

                OpenPaymentSchemeCommand?.NotifyCanExecuteChanged();
            }
            else
            {
                // Digit-free text is reverted to the previous value, which raises this handler
                // again with that value; clearing the field keeps it empty and just refreshes the
                // command, which then reports false.
                if (!string.IsNullOrEmpty(newValue))
                    Weight = oldValue ?? string.Empty;
                else
                    OpenPaymentSchemeCommand?.NotifyCanExecuteChanged();
            }
        });
    }

    private void CheckValidWeight(string weight)
    {
        // Anchored: up to three integer digits and an optional one or two decimals, so "999.99"
        // and ".5" pass while "1000" and "12.345" fail.
        const string regexString = @"^([0-9]{0,3})(\.[0-9]{1,2})?$";
        var regex = new Regex(regexString!, RegexOptions.None, TimeSpan.FromMilliseconds(100));

        IsValidWeight = regex.IsMatch(weight);

        ErrorWeight = IsValidWeight
            ? string.Empty
            : AppResources.JewelsWeightError;
    }

    private async Task InitializeLists()
    {
        try
        {
            var (response, error) = await apiManager.GetCatalogKilates();

            // A reported error leaves the list empty and shows the catalog error under the grade
            // picker.
            if (error is not null)
            {
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    IsValid = false;
                    ErrorCaratage = AppResources.LoadingErrorCatalog;
                });

                return;
            }

            // A missing response or registry list is treated the same as a reported error.
            if (response?.Registries is not null)
            {
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    IsValid = true;
                    ErrorCaratage = string.Empty;

                    foreach (var registry in response.Registries)
                    {
                        // Registries without this entry are skipped; an Id of "14" becomes Name
                        // "14K" and Id 14, and a non-numeric Id throws from Convert.ToInt32, which
                        // the catch below handles.
                        if (registry.ExpPrendaria is not null)
                        {
                            Caratages.Add(new Caratage()
                            {
                                Name = registry.ExpPrendaria.Id + "K",
                                Id = Convert.ToInt32(registry.ExpPrendaria.Id),
                                Description = registry.ExpPrendaria.ExtendedDetail?.Quality
                            });
                        }
                    }
                });
            }
            else
            {
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    IsValid = false;
                    ErrorCaratage = AppResources.LoadingErrorCatalog;
                });
            }
        }
        catch (Exception ex)
        {
            // Unlike the error branches above, this path leaves IsValid and ErrorCaratage
            // unchanged and shows a generic alert instead.
            LogReporter.Report(ex);
            HandleAlertError(AppResources.GenericAlertMessage);
        }
    }
}
