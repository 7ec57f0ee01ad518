/*
 * Drives a car price simulator screen as a cascade of pickers: brand, then model, then year, then
 * version, then mileage when it applies. When a selection changes, its handler marks the levels
 * below it invalid, shows a loading indicator and fetches the next catalog level from the API
 * manager on a background task. Every collection and flag update is sent back to the main thread.
 * Each loader clears its own list and the lists below it before filling, so lower pickers never
 * offer options left over from an earlier higher choice. Once the required selections exist, the
 * payment-scheme command reports analytics and navigates to the results page with a computed
 * price.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.ApplicationModel;
using GartaTra.QuasaNex.Extensions;
using GartaTra.Domain.Enums;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Simulator;
using GartaTra.Domain.Models.Simulator;
using Microsoft.Maui.Devices;
using GartaTra.UI.Alerts;
using Mopups.Services;
using GartaTra.QuasaNex.ViewModels.Simulator;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.UI.Popups;
using GartaTra.Legacy.Services.Contracts;
using System.Linq;
using Version = GartaTra.Domain.Models.Simulator.Version;

namespace GartaTra.QuasaNex.ViewModels.Simulator;

public partial class CarsViewViewModel : BasePageViewModel, ICarsViewViewModel
{
    #region Private properties
    /// <summary>
    /// Resolved from the MAUI DependencyService in the constructor instead of being injected; every
    /// catalog loader calls it.
    /// </summary>
    private readonly IApiManager apiManager;
    #endregion
    
    /// <summary>
    /// Sent as screen_name in the analytics event raised by OpenPaymentScheme.
    /// </summary>
    public override string ScreenName => "SIMULADOR_AUTOS";
    
    #region ObservableProperties
    /// <summary>
    /// Setting any selection calls the matching OnXChanged handler below, which starts loading the
    /// next catalog level.
    /// </summary>
    [ObservableProperty] private Brand _selectedBrand;
    [ObservableProperty] private Model _selectedModel;
    [ObservableProperty] private Year _selectedYear;
    [ObservableProperty] private Version _selectedVersion;
    [ObservableProperty] private Mileage _selectedMileage;
    /// <summary>
    /// Each error text is set to the catalog loading message when its level fails to load or comes
    /// back empty, and cleared on a successful load.
    /// </summary>
    [ObservableProperty] private string _errorBrand = string.Empty;
    [ObservableProperty] private string _errorModel = string.Empty;
    [ObservableProperty] private string _errorYear = string.Empty;
    [ObservableProperty] private string _errorVersion = string.Empty;
    [ObservableProperty] private string _errorMileage = string.Empty;
    /// <summary>
    /// Set by ChangeMillageVisibility. When false, no mileage is required to open the payment
    /// scheme and no penalty is applied to the price.
    /// </summary>
    [ObservableProperty] private bool _isMileageVisible;
    /// <summary>
    /// A higher selection's change handler resets these to false. A successful load sets one back
    /// to true only if it yields at least one entry.
    /// </summary>
    [ObservableProperty] private bool _isValidBrand;
    [ObservableProperty] private bool _isValidModel;
    [ObservableProperty] private bool _isValidYear;
    [ObservableProperty] private bool _isValidVersion;
    [ObservableProperty] private bool _isValidMileage;
    private AlertEltenor _errorAlert = new();

    /// <summary>
    /// Picker sources, mutated only on the main thread because the loaders run on background tasks.
    /// </summary>
    [ObservableProperty] private ObservableCollection<Brand> _brands = new();
    [ObservableProperty] private ObservableCollection<Model> _models = new();
    [ObservableProperty] private ObservableCollection<Year> _years = new();
    [ObservableProperty] private ObservableCollection<Version> _versions = new();
    [ObservableProperty] private ObservableCollection<Mileage> _mileages = new();
    #endregion
    
    #region Constructor
    public CarsViewViewModel(INavigationService navigationService, ILoadingService loadingService,
        IAlertService alertService) :
        base(navigationService, alertService, loadingService)
    {
        apiManager = DependencyService.Get<IApiManager>();
        InitializeErrorAlert();
    }
    #endregion
    
    #region Override methods
    public override void Initialize()
    {
        base.Initialize();

        // A non-empty Brands list means the screen was already initialized, so the catalog is not
        // fetched again on a revisit.
        if (Brands.Count > 0)
            return;
        
        // Pushing the popup, fetching brands and popping run in sequence on the main thread, so
        // the popup stays up until GetBrands returns.
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            await MopupService.Instance.PushAsync(new LoadingPopup());
            await Task.Run(GetBrands);
            await MopupService.Instance.PopAsync();
        });
    }
    #endregion
    
    #region RelyCommands

    /// <summary>
    /// CanExecute for the payment command. It is false while busy; otherwise it needs brand, model,
    /// year and version, plus a mileage only when the mileage picker is visible. The toolkit does
    /// not re-evaluate this on its own, so the loaders and change handlers call
    /// NotifyCanExecuteChanged.
    /// </summary>
    private bool CanOpenPaymentScheme()
    {
        if (IsBusy) return false;
        return SelectedBrand != null && SelectedModel != null && SelectedYear != null && SelectedVersion != null &&
               (!IsMileageVisible || IsMileageVisible && SelectedMileage != null);
    }

    [RelayCommand(CanExecute = nameof(CanOpenPaymentScheme))]
    private async Task OpenPaymentScheme()
    {
        // Null selections are reported as empty strings, so every key in the event always has a
        // value.
        ReportAnalytics("calculadora_autos", new Dictionary<string,object>() 
        {
            {"platform",DeviceInfo.Platform.ToString()},
            {"screen_name", ScreenName},
            {"marca_auto", SelectedBrand?.Name ?? string.Empty},
            {"modelo", SelectedModel?.Name ?? string.Empty},
            {"año_auto", SelectedYear?.Name ?? string.Empty},
            {"kilometraje", SelectedMileage?.Name ?? string.Empty}
        });
        
        // Header joins the year and mileage names with a space; a null name adds nothing, leaving
        // a trailing space. Price subtracts the mileage penalty only when mileage is visible and
        // the penalty is negative. For example, a sale price of 200000 with a penalty of -15000
        // gives 185000, while a positive penalty is ignored. If mileage is visible but none is
        // selected, the -1 fallback takes the first branch and adds 0.
        var parameters = new Dictionary<string, object>
        {
            {"FromView", "CarsView"},
            {
                "Header",
                SelectedYear?.Name + " " + SelectedMileage?.Name
            },
            {
                "SubHeader",
                SelectedBrand?.Name + " " + SelectedModel?.Name
            },
            {
                "Price", IsMileageVisible && (SelectedMileage?.Penalty ?? -1) < 0
                    ? (SelectedVersion?.SalePrice ?? 0) + (SelectedMileage?.Penalty ?? 0)
                    : SelectedVersion?.SalePrice ?? 0
            }
        };
        
        // Navigation runs on the main thread and is skipped when no navigation service is present.
        await ExecuteTaskSafely(async () =>
        {
            if(NavigationService != null)
                await MainThread.InvokeOnMainThreadAsync( async () => await NavigationService.GoTo(PageType.CarSimulatorResults, parameters.ToIParameters()));
        });
    }

    #endregion
    
    #region Task
    /// <summary>
    /// Fills Brands from the brand catalog. Three outcomes end with IsValidBrand false and
    /// ErrorBrand set: an error result, a null registry list, or a list with no usable entries.
    /// Entries without ExpPrendaria are skipped. Unlike the other loaders, its catch block also
    /// marks the brand field invalid before logging and alerting.
    /// </summary>
    private async Task GetBrands()
    {
        await Task.Run(async () =>
        {
            try
            {
                await MainThread.InvokeOnMainThreadAsync(() => Brands.Clear());
                // Brands is cleared first so a reload does not append to an earlier list.
                var (response, error) = await apiManager.GetAutoMarca();
                if (error != null)
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        IsValidBrand = false;
                        ErrorBrand = AppResources.LoadingErrorCatalog;
                    });
                    return;
                }

                if (response?.Registries != null)
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        IsValidBrand = true;
                        ErrorBrand = string.Empty;
                        foreach (var registry in response.Registries)
                        {
                            if (registry.ExpPrendaria != null)
                                Brands.Add(new Brand
                                {
                                    Name = registry.ExpPrendaria.Description,
                                    Id = registry.Id
                                });
                        }

                        // A non-null list whose entries all lack ExpPrendaria is treated the same
                        // as a load failure.
                        if (Brands.Count == 0)
                        {
                            IsValidBrand = false;
                            ErrorBrand = AppResources.LoadingErrorCatalog;
                        }
                    });
                    return;
                }

                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    IsValidBrand = false;
                    ErrorBrand = AppResources.LoadingErrorCatalog;
                });
            }
            catch (Exception e)
            {
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    IsValidBrand = false;
                    ErrorBrand = AppResources.LoadingErrorCatalog;
                });
                LogReporter.Report(e);
                HandleAlertError(AppResources.GenericAlertMessage);
            }
        });
    }

    /// <summary>
    /// Loads models for SelectedBrand and first clears models, years, versions and mileages. On an
    /// exception it only logs and alerts, so IsValidModel keeps the false value the change handler
    /// gave it.
    /// </summary>
    private async Task GetModels()
    {
        await Task.Run(async () =>
        {
            try
            {
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    Models.Clear();
                    Years.Clear();
                    Versions.Clear();
                    Mileages.Clear();
                });
                
                // A null SelectedBrand passes a null id to the API call.
                var (response, error) = await apiManager.GetAutoSubMarca(SelectedBrand?.Id);

                if (error != null)
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        IsValidModel = false;
                        ErrorModel = AppResources.LoadingErrorCatalog;
                    });
                    return;
                }

                if (response?.Registries != null)
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        IsValidModel = true;
                        ErrorModel = string.Empty;
                        foreach (var registry in response.Registries)
                        {
                            // Each model records the id of the brand it was loaded for.
                            if (registry.ExpPrendaria != null)
                                Models.Add(new Model
                                {
                                    Id = registry.Id,
                                    Name = registry.ExpPrendaria.Description,
                                    BrandId = SelectedBrand?.Id
                                });
                        }

                        if (Models.Count == 0)
                        {
                            IsValidModel = false;
                            ErrorModel = AppResources.LoadingErrorCatalog;
                        }
                    });
                    return;
                }

                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    IsValidModel = false;
                    ErrorModel = AppResources.LoadingErrorCatalog;
                });
            }
            catch (Exception e)
            {
                LogReporter.Report(e);
                HandleAlertError(AppResources.GenericAlertMessage);
            }
        });
    }

    /// <summary>
    /// Loads years for SelectedModel, after clearing years and the two lists below them.
    /// </summary>
    private async Task GetYears()
    {
        await Task.Run(async () =>
        {
            try
            {
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    Years.Clear();
                    Versions.Clear();
                    Mileages.Clear();
                });

                var (response, error) = await apiManager.GetAutoModelo(SelectedModel?.Id);

                if (error != null)
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        IsValidYear = false;
                        ErrorYear = AppResources.LoadingErrorCatalog;
                    });
                    return;
                }

                if (response?.Registries != null)
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        IsValidYear = true;
                        ErrorYear = string.Empty;
                        // Only years at least nine below the current year are kept; with a current
                        // year Y, the accepted range starts at Y - 9.
                        var yearSearch = DateTime.Now.Year - 9;
                        foreach (var registry in response.Registries)
                        {
                            if (registry != null && registry.ExpPrendaria?.Description != null)
                            {
                                // Description is expected to begin with a four-digit year, and its
                                // first four characters are parsed. A value that cannot be parsed
                                // throws, which ends the loop and reaches the catch block.
                                var year = Convert.ToInt32(registry.ExpPrendaria.Description.Substring(0, 4));
                                if (year >= yearSearch)
                                {
                                    // The first ancestor's registry becomes the year's ModelId;
                                    // with no ancestors, an empty string is stored.
                                    var modelId = registry.Ancestors != null && registry.Ancestors.Length > 0
                                        ? registry.Ancestors[0].Registry
                                        : "";
                                    
                                    // CarYear holds the parsed integer, which GetMileages later
                                    // passes to the mileage catalog.
                                    Years.Add(new Year
                                    {
                                        Name =  registry.ExpPrendaria.Description,
                                        ModelId = modelId,
                                        Id = registry.Id,
                                        CarYear = year
                                    });
                                }
                            }
                        }

                        if (Years.Count == 0)
                        {
                            IsValidYear = false;
                            ErrorYear = AppResources.LoadingErrorCatalog;
                        }
                    });
                    return;
                }

                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    IsValidYear = false;
                    ErrorYear = AppResources.LoadingErrorCatalog;
                });
            }
            catch (Exception e)
            {
                LogReporter.Report(e);
                HandleAlertError(AppResources.GenericAlertMessage);
            }
        });
    }

    /// <summary>
    /// Loads versions for SelectedYear. ChangeMillageVisibility runs first on the main thread; it
    /// decides whether mileage applies to this year and clears versions and mileages.
    /// </summary>
    private async Task GetVersions()
    {
        await Task.Run(async () =>
        {
            try
            {
                await MainThread.InvokeOnMainThreadAsync(ChangeMillageVisibility);
                
                var (response, error) = await apiManager.GetAutoVersion(SelectedYear?.Id);

                if (error != null)
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        IsValidVersion = false;
                        ErrorVersion = AppResources.LoadingErrorCatalog;
                    });
                    return;
                }

                if (response?.Registries != null)
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        IsValidVersion = true;
                        ErrorVersion = string.Empty;
                        foreach (var registry in response.Registries)
                        {
                            // Null registries are skipped, but an entry without ExpPrendaria is
                            // still added with a null name, price and class. The other loaders
                            // drop such entries.
                            if (registry == null) continue;
                            var modelId = registry.Ancestors?.FirstOrDefault()?.Registry ?? string.Empty;
                            Versions.Add(new Version
                            {
                                Name = registry.ExpPrendaria?.Description,
                                ModelId = modelId,
                                Id = registry.Id,
                                SalePrice = registry.ExpPrendaria?.ExtendedDetail?.PrecioVenta,
                                Class = registry.ExpPrendaria?.ExtendedDetail?.Class
                            });
                        }

                        if (Versions.Count == 0)
                        {
                            IsValidVersion = false;
                            ErrorVersion = AppResources.LoadingErrorCatalog;
                        }
                        
                        // The version list has changed, so the payment command's enabled state is
                        // recomputed.
                        OpenPaymentSchemeCommand?.NotifyCanExecuteChanged();
                    });
                    return;
                }

                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    IsValidVersion = false;
                    ErrorVersion = AppResources.LoadingErrorCatalog;
                });
            }
            catch (Exception e)
            {
                LogReporter.Report(e);
                HandleAlertError(AppResources.GenericAlertMessage);
            }
        });
    }
    
    /// <summary>
    /// Loads mileage options for the selected version's class and the selected year's CarYear,
    /// passing 0 when no year is selected. OnSelectedVersionChanged calls this whether or not
    /// mileage is visible.
    /// </summary>
    private async Task GetMileages()
    {
        await Task.Run(async () =>
        {
            try
            {
                await MainThread.InvokeOnMainThreadAsync(() => Mileages.Clear());
                var (response, error) = await apiManager.GetAutoKilometraje(SelectedVersion?.Class, SelectedYear?.CarYear ?? 0);

                if (error != null)
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        IsValidMileage = false;
                        ErrorMileage = AppResources.LoadingErrorCatalog;
                    });
                    return;
                }

                if (response?.Registries != null)
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        IsValidMileage = true;
                        ErrorMileage = string.Empty;
                        foreach (var registry in response.Registries)
                        {
                            // Penalty and Model fall back to 0 when ExtendedDetail or its value is
                            // missing. Penalty later feeds the price calculation in
                            // OpenPaymentScheme.
                            if (registry.ExpPrendaria != null)
                                Mileages.Add(new Mileage
                                {
                                    Name = registry.ExpPrendaria.Description,
                                    Id = registry.Id,
                                    Penalty = registry.ExpPrendaria.ExtendedDetail?.Quantity ?? 0,
                                    Class = registry.ExpPrendaria.ExtendedDetail?.Class,
                                    Model = registry.ExpPrendaria.ExtendedDetail?.Model ?? 0
                                });
                        }

                        if (Mileages.Count == 0)
                        {
                            IsValidMileage = false;
                            ErrorMileage = AppResources.LoadingErrorCatalog;
                        }
                        
                        OpenPaymentSchemeCommand?.NotifyCanExecuteChanged();
                    });
                    return;
                }

                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    IsValidMileage = false;
                    ErrorMileage = AppResources.LoadingErrorCatalog;
                });
            }
            catch (Exception e)
            {
                LogReporter.Report(e);
                HandleAlertError(AppResources.GenericAlertMessage);
            }
        });
    }
    #endregion
    
    #region OnChanged
    /// <summary>
    /// Each handler runs on the main thread. The lower validity flags are reset and mileage is
    /// hidden before the fetch, so lower fields stay marked invalid while data loads. The fetch
    /// runs only when a LoadingService exists, and the handle returned by Show is disposed when the
    /// block exits, after the fetch completes.
    /// </summary>
    partial void OnSelectedBrandChanged(Brand value)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            IsValidModel = false;
            IsValidYear = false;
            IsValidVersion = false;
            IsValidMileage = false;
            IsMileageVisible = false;
            if (LoadingService != null)
            {
                using var loading = await LoadingService.Show();
                await GetModels();
            }
        });
    }

    /// <summary>
    /// Same pattern one level down: resets year, version and mileage state, then loads years.
    /// </summary>
    partial void OnSelectedModelChanged(Model value)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            IsValidYear = false;
            IsValidVersion = false;
            IsValidMileage = false;
            IsMileageVisible = false;
            if (LoadingService != null)
            {
                using var loading = await LoadingService.Show();
                await GetYears();
            }
        });
    }

    /// <summary>
    /// Resets version and mileage state and loads versions; GetVersions then recomputes
    /// IsMileageVisible for the new year.
    /// </summary>
    partial void OnSelectedYearChanged(Year value)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            IsValidVersion = false;
            IsValidMileage = false;
            IsMileageVisible = false;
            if (LoadingService != null)
            {
                using var loading = await LoadingService.Show();
                await GetVersions();
            }
        });
    }

    /// <summary>
    /// Loads mileages for the new version, then re-evaluates the payment command even when no
    /// LoadingService exists. While mileage is hidden, a version alone can complete the
    /// requirements of CanOpenPaymentScheme.
    /// </summary>
    partial void OnSelectedVersionChanged(Version value)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            IsValidMileage = false;
            if (LoadingService != null)
            {
                using var loading = await LoadingService.Show();
                await GetMileages();
            }
            OpenPaymentSchemeCommand?.NotifyCanExecuteChanged();
        });
    }

    partial void OnSelectedMileageChanged(Mileage value)
    {
        // A mileage choice can be the last missing requirement, so only the command state needs
        // refreshing.
        MainThread.BeginInvokeOnMainThread(() => OpenPaymentSchemeCommand?.NotifyCanExecuteChanged());
    }
    #endregion
    
    #region Private methods
    /// <summary>
    /// Mileage applies to every year except the current one: the first four characters of the year
    /// name are compared with the current year as text. With no year or no name, the
    /// null-conditional chain yields null and the ?? makes mileage visible. Versions and mileages
    /// are cleared here because GetVersions calls this on the main thread before fetching.
    /// </summary>
    private void ChangeMillageVisibility()
    {
        var year = SelectedYear?.Name?.Substring(0, 4);
        IsMileageVisible = !year?.Equals($"{DateTime.Now.Year}") ?? true; 
        Versions.Clear();
        Mileages.Clear();
    }
    #endregion
}
