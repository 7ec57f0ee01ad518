/*
 * Drives a three-step watch selection and leads into the payment scheme screen. Brands load once
 * when the page initializes. Picking a brand loads its models, and picking a model loads its
 * watches and then their photos. The generated OnSelected…Changed hooks carry this chain: each one
 * clears the selections and collections further down before fetching again. Catalog calls run on
 * the thread pool, and the results they produce are applied back on the main thread. Choosing a
 * watch enables the command that navigates on, passing a sub-branch derived from the watch's cost.
 */
namespace GartaTra.QuasaNex.ViewModels.Simulator;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Domain.Enums.Services;
using Domain.Interfaces.Services;
using Domain.Interfaces.ViewModels.Simulator;
using Domain.Models.Simulator;
using Extensions;
using Legacy.Extensions;
using Legacy.Models;
using Legacy.Services.Contracts;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Mopups.Services;
using Resources.Strings;
using UI.Popups;
using Validation.Extensions;

/// <summary>
/// ViewModel for watch brand selection.
/// </summary>
public partial class WatchBrandViewViewModel : BasePageViewModel, IWatchBrandViewViewModel
{
    #region Fields

    /// <summary>
    /// Source of every catalog request in this class: brands, models, watches and photos.
    /// </summary>
    private readonly IApiManager apiManager;
    /// <summary>
    /// ErrorBrand and ErrorModel hold the message shown for each picker, with an empty string
    /// meaning no error. IsValidBrand and IsValidModel are set to false when the matching catalog
    /// load fails or returns nothing.
    /// </summary>
    [ObservableProperty] private string? errorBrand = string.Empty;
    [ObservableProperty] private string? errorModel = string.Empty;
    [ObservableProperty] private bool isValidBrand;

    [ObservableProperty] private bool isValidModel;
    [ObservableProperty] private ExtendedDetail? selectedBrand;
    [ObservableProperty] private ExtendedDetail? selectedModel;
    [ObservableProperty] private WatchWrapper? selectedWatch;
    
    #endregion
    
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="WatchBrandViewViewModel"/> class.
    /// </summary>
    public WatchBrandViewViewModel(INavigationService navigationService,
                                   ILoadingService loadingService,
                                   IAlertService alertService)
        : base(navigationService, alertService, loadingService) // Pass all 3 to base
    {
        // Resolved from the DependencyService locator rather than taken as a constructor argument
        // like the other services.
        this.apiManager = DependencyService.Get<IApiManager>();
        this.InitializeErrorAlert();
    }

    #endregion

    #region Collection

    /// <summary>
    /// Gets or sets the collection of watch brands retrieved from
    /// the web service, used to populate the <see cref="IWatchBrandViewViewModel.Brands"/>
    /// observable collection.
    /// </summary>
    [ObservableProperty] private ObservableCollectionExt<ExtendedDetail> brands = [];

    /// <summary>
    /// Gets or sets the collection of watch models retrieved by a watch brand in
    /// the web service, used to populate the <see cref="IWatchBrandViewViewModel.Models"/>
    /// observable collection.
    /// </summary>
    [ObservableProperty] private ObservableCollectionExt<ExtendedDetail> models = [];

    /// <summary>
    /// Gets or sets the collection of watches retrieved by a watch model in
    /// the web service, used to populate the <see cref="IWatchBrandViewViewModel.Watches"/>
    /// observable collection.
    /// </summary>
    [ObservableProperty] private ObservableCollectionExt<WatchWrapper> watches = [];

    #endregion

    #region Tracking Properties

    /// <summary>
    /// Gets the name of the screen to display.
    /// </summary>
    public override string ScreenName => "SIMULADOR_RELOJES";

    #endregion
    
    #region Interface Methods
    
    /// <summary>
    /// Initializes the ViewModel asynchronously to fetch the necessary
    /// information from the web services.
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();
        // Initialize can run again when the page reappears, so brands already in the collection
        // mean there is nothing to fetch.
        if (this.Brands.Count > 0)
        {
            return;
        }
        
        // The popup is pushed and popped on the main thread while the fetch runs on the thread
        // pool. PopulatingBrandsPicker catches its own exceptions, so PopAsync is still reached
        // when the fetch throws.
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            await MopupService.Instance.PushAsync(new LoadingPopup());
            await Task.Run(this.PopulatingBrandsPicker);
            await MopupService.Instance.PopAsync();
        });
    }
        
    #endregion
    
    #region Methods

    /// <summary>
    /// The result goes stale whenever a selection or IsBusy changes, so the selection hooks call
    /// NotifyCanExecuteChanged to re-evaluate it.
    /// </summary>
    private bool CanOpenPaymentScheme()
    {
        if (this.IsBusy)
        {
            return false;
        }
        
        return this.SelectedBrand != null &&
               this.SelectedModel != null &&
               this.SelectedWatch != null;
    }

    [RelayCommand(CanExecute = nameof(CanOpenPaymentScheme))]
    private Task OpenPaymentScheme()
    {
        // The "modelo" entry carries the chosen watch's name, not the label of the selected model.
        this.ReportAnalytics(
            "calculadora_relojes",
            new Dictionary<string, object>
            {
                ["platform"] = DeviceInfo.Platform.ToString(),
                ["screen_name"] = this.ScreenName,
                ["marca"] = this.SelectedBrand?.Label ?? string.Empty,
                ["modelo"] = string.IsNullOrEmpty(this.SelectedWatch?.Name)
                    ? string.Empty
                    : this.SelectedWatch.Name
            });
        
        // Navigation parameters for the payment scheme screen. Entries this flow does not fill are
        // sent as empty strings or zero. SubBranch and Cost both come from the watch cost, which
        // falls back to zero when no watch is selected.
        var parameters = new Dictionary<string, object>
        {
            ["FromView"] = "WatchesView",
            ["Header"] = AppResources.WatchBrandTitle,
            ["SubHeader"] = this.SelectedWatch?.Name ?? string.Empty,
            ["Weight"] = string.Empty,
            ["MaterialDescription"] = string.Empty,
            ["CaratageDescription"] = string.Empty,
            ["ConditionAbbreviation"] = string.Empty,
            ["SubBranch"] = this.GetSubBranch(this.SelectedWatch?.Cost ?? decimal.Zero),
            ["Cost"] = this.SelectedWatch?.Cost ?? decimal.Zero,
            ["FamilyId"] = 0,
            ["TypeId"] = 0,
            ["Quantity"] = "0"
        };

        return this.ExecuteTaskSafely(async () =>
        {
            if (this.NavigationService != null)
            {
                // The navigation call is forced onto the main thread whatever thread the wrapped
                // task resumes on.
                await MainThread.InvokeOnMainThreadAsync(async () =>
                    await this.NavigationService.GoTo(
                        PageType.PaymentScheme,
                        parameters.ToIParameters()));
            }
        });
    }

    [RelayCommand]
    private void ChooseWatch(WatchWrapper? watch)
    {
        // Only the item at the chosen index is flagged as selected. A null or unknown watch gives
        // IndexOf -1, so every item is cleared while SelectedWatch still takes the argument.
        var index = Watches.IndexOf(watch!);
        for (var i = 0; i < Watches.Count; i++)
        {
            Watches[i].IsSelected = index == i;
        }

        this.SelectedWatch = watch;
    }

    /// <summary>
    /// Maps a price to a sub-branch number using inclusive upper bounds checked from lowest to
    /// highest. For example, 6999 gives 55, 7000 gives 54, 30000 gives 53, 299999 gives 52 and
    /// 300000 gives 51. Zero and negative prices fall into the first band.
    /// </summary>
    private int GetSubBranch(decimal price)
    {
        if (price <= 6999M)
        {
            return 55;
        }

        if (price <= 29999M)
        {
            return 54;
        }

        if (price <= 79999M)
        {
            return 53;
        }

        if (price <= 299999M)
        {
            return 52;
        }

        return 51;
    }
    
    /// <summary>
    /// Loading the brand catalog ends in one of three ways: an API error, a non-empty list, or an
    /// empty or missing list. Both failure paths mark the brand picker invalid with the same
    /// message.
    /// </summary>
    private async Task PopulatingBrandsPicker()
    {
        try
        {
            (Domain.Models.Simulator.WatchBrand? response, GenericErrorResponse? error) =
                await this.apiManager.GetCatalogRelojMarca(null);

            if (error is not null)
            {
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    this.IsValidBrand = false;
                    this.ErrorBrand = AppResources.LoadingErrorCatalog;
                });

                return;
            }

            // When Registries is null, the lifted comparison is false, so a missing list is
            // treated the same as an empty one.
            if (response is not null && response.Registries?.Count() > 0)
            {
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    // Setting SelectedBrand to null fires OnSelectedBrandChanged, but with no
                    // abbreviation that hook does nothing. Reset then replaces the whole
                    // collection with the new brands.
                    this.SelectedBrand = null;
                    this.IsValidBrand = true;
                    this.ErrorBrand = string.Empty;
                    Brands.Reset(response.Registries);
                });
                
                return;
            }
            
            await MainThread.InvokeOnMainThreadAsync(() =>
            {
                this.IsValidBrand = false;
                this.ErrorBrand = AppResources.LoadingErrorCatalog;
            });
        }
        catch (Exception ex)
        {
            // Exceptions leave IsValidBrand and ErrorBrand unchanged; they are only logged and
            // shown as an alert.
            this.LogReporter.Report(ex);
            this.HandleAlertError(AppResources.GenericAlertMessage);
        }
    }
    
    /// <summary>
    /// Queries models by the brand's abbreviation. Task.Run keeps the network call off the
    /// main-thread continuation that awaits it. An empty result reports WatchNotFoundError instead
    /// of the catalog loading error.
    /// </summary>
    private async Task PopulatingModelsPicker(string brand)
    {
        await Task.Run(async () =>
        {
            try
            {
                (Domain.Models.Simulator.WatchBrand? response, GenericErrorResponse? error) =
                    await this.apiManager.GetCatalogoRelojModelo(brand);

                if (error is not null)
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        this.IsValidModel = false;
                        this.ErrorModel = AppResources.LoadingErrorCatalog;
                    });

                    return;
                }

                if (response is not null && response.Registries?.Count() > 0)
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        // Clearing SelectedModel triggers OnSelectedModelChanged with null, which
                        // does nothing.
                        this.SelectedModel = null;
                        this.IsValidModel = true;
                        this.ErrorModel = string.Empty;
                        Models.Reset(response.Registries);
                    });

                    return;
                }

                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    this.IsValidModel = false;
                    this.ErrorModel = AppResources.WatchNotFoundError;
                });
            }
            catch (Exception ex)
            {
                this.LogReporter.Report(ex);
                this.HandleAlertError(AppResources.GenericAlertMessage);
            }
        });
    }

    /// <summary>
    /// The watch list is shown first from the catalog data, and photos are requested afterwards, so
    /// names and prices appear before any image. When no watches are found, an alert is raised and
    /// no picker error text is set.
    /// </summary>
    private async Task PopulatingWatchesCollectionView(string brand, string model)
    {
        await Task.Run(async () =>
        {
            try
            {
                WatchRegistry[]? watches = await this.GetWatches(brand, model);

                if (watches is not null && watches.Length != 0)
                {
                    var watchesWrappers = new List<WatchWrapper>();
                    foreach (WatchRegistry item in watches)
                    {
                        watchesWrappers.Add(new WatchWrapper
                        {
                            Cost = item.WatchPrice,
                            Name = item.WatchTitle!,
                            ImageLocation = item.WatchImageLocation
                        });
                    }
                    
                    await MainThread.InvokeOnMainThreadAsync(() =>
                        Watches.Reset(watchesWrappers));
                    
                    // Watches without an image location are requested with an empty string, so the
                    // array stays aligned with the list.
                    await this.SetImageWatches(watches.Select(x => 
                        x.WatchImageLocation ?? string.Empty).ToArray());
                    
                    return;
                }

                this.HandleAlertError(AppResources.WatchBrandAndModelNotFoundError);
            }
            catch (Exception ex)
            {
                this.LogReporter.Report(ex);
                this.HandleAlertError(AppResources.GenericAlertMessage);
            }
        });
    }

    /// <summary>
    /// Matches each displayed wrapper to the first photo with an equal location string. The Base64
    /// text is decoded inside the stream factory each time the image source opens a stream.
    /// Wrappers with no matching photo keep their current image.
    /// </summary>
    private async Task SetImageWatches(string[] watchesLocations)
    {
        WatchPhotoRegistry[]? imageWatches = await this.GetImageWatches(watchesLocations);

        if (imageWatches is not null && imageWatches.Length != 0)
        {
            foreach (WatchWrapper watch in Watches)
            {
                WatchPhotoRegistry? photo = imageWatches.
                    FirstOrDefault(w => w.LocationWatchImage == watch.ImageLocation);
                
                
                if (photo?.WatchImage != null)
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                        watch.Image = ImageSource.FromStream(() =>
                            new MemoryStream(Convert.FromBase64String(photo.WatchImage))));
                }
            }
        }
    }

    /// <summary>
    /// First queries with the full model label. If that yields nothing and the label contains
    /// spaces, each space-separated word is tried in turn, and the first non-empty result is
    /// returned. For example, "Alpha Beta" tries "Alpha Beta", then "Alpha", then "Beta". API
    /// errors are treated as no result, and null is returned when every attempt fails.
    /// </summary>
    private async Task<WatchRegistry[]?> GetWatches(string brand, string model)
    {
        (Watch? watchResponse, GenericErrorResponse? error) =
            await this.apiManager.GetCatalogReloj(brand, model);

        if (error is null && watchResponse is not null)
        {
            if (watchResponse.Registries is not null &&
                watchResponse.Registries.Length != 0)
            {
                return watchResponse.Registries;
            }
        }

        if (model.Contains(" "))
        {
            var words = model.Split(' ');
            foreach (var word in words)
            {
                (Watch? wordResponse, GenericErrorResponse? wordError) =
                    await this.apiManager.GetCatalogReloj(brand, word);

                if (wordError is null && wordResponse is not null)
                {
                    if (wordResponse.Registries is not null &&
                        wordResponse.Registries.Length != 0)
                    {
                        return wordResponse.Registries;
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// All photo locations go in one batched request. An error or an empty registry list yields
    /// null, which SetImageWatches treats as no photos.
    /// </summary>
    private async Task<WatchPhotoRegistry[]?> GetImageWatches(string[] locations)
    {
        (WatchPhoto? response, GenericErrorResponse? error) =
            await this.apiManager.GetCatalogRelojFotografia(locations);

        if (error is null && response is not null)
        {
            if (response.Registries is not null &&
                response.Registries.Length != 0)
            {
                return response.Registries;
            }
        }

        return null;
    }

    /// <summary>
    /// Acts only on a brand that has an abbreviation, so the null set during a brand reset is
    /// ignored. Model and watch data are cleared before the load so a new brand cannot be paired
    /// with stale models or watches. The loading indicator stays up until the using block disposes
    /// it after the fetch.
    /// </summary>
    partial void OnSelectedBrandChanged(ExtendedDetail? value)
    {
        if (value?.Abbreviation != null)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                this.SelectedModel = null;
                this.Models.Clear();
                this.SelectedWatch = null;
                this.Watches.Clear();
                if (this.LoadingService != null)
                {
                    using (await this.LoadingService.Show())
                    {
                        await this.PopulatingModelsPicker(value.Abbreviation);
                        // The clears above removed the model and watch selections, so the payment
                        // command is refreshed once loading ends.
                        this.OpenPaymentSchemeCommand?.NotifyCanExecuteChanged();
                    }
                }
            });
        }
    }

    /// <summary>
    /// Needs both labels because watches are queried by brand label and model label, while models
    /// are queried by brand abbreviation.
    /// </summary>
    partial void OnSelectedModelChanged(ExtendedDetail? value)
    {
        if (value?.Label != null && this.SelectedBrand?.Label != null)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                this.SelectedWatch = null;
                this.Watches.Clear();
                if (this.LoadingService != null)
                {
                    using (await this.LoadingService.Show())
                    {
                        await this.PopulatingWatchesCollectionView(this.SelectedBrand.Label, value.Label);
                        this.OpenPaymentSchemeCommand?.NotifyCanExecuteChanged();
                    }
                }
            });
        }
    }

    /// <summary>
    /// Keeps IsSelected flags consistent when SelectedWatch changes outside ChooseWatch, for
    /// example when a brand or model change clears it to null. The same hook also refreshes whether
    /// the payment command can run.
    /// </summary>
    partial void OnSelectedWatchChanged(WatchWrapper? oldValue, WatchWrapper? newValue)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            if (oldValue != null)
            {
                oldValue.IsSelected = false;
            }

            if (newValue != null)
            {
                newValue.IsSelected = true;
            }

            this.OpenPaymentSchemeCommand?.NotifyCanExecuteChanged();
        });
    }
    
    #endregion

}
