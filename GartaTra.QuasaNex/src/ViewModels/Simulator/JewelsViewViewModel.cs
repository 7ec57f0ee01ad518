/*
 * Backs a jewel form where the user picks a material and a caratage from fixed lists, picks a
 * condition loaded from a remote catalog for that caratage, and types a weight. The pickers bind
 * to index properties. Each index change looks up the item whose Id equals the index and sets the
 * selected item. Selecting a caratage shows a loading popup and refills Conditions through
 * GetConditions. Weight and condition changes re-evaluate OpenPaymentScheme, which sends analytics
 * and navigates to the result page with the chosen values. Initialize fills the lists only once
 * and returns early on later calls.
 */
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using GartaTra.QuasaNex.Extensions;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Simulator;
using GartaTra.Domain.Models.Simulator;
using GartaTra.Legacy.Models;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.UI.Popups;
using Mopups.Services;
using Strings = GartaTra.QuasaNex.Resources.Strings;
using Condition = GartaTra.Domain.Models.Simulator.Condition;

namespace GartaTra.QuasaNex.ViewModels.Simulator;

public partial class JewelsViewViewModel : BasePageViewModel, IJewelsViewViewModel
{
    #region Properties

    /// <summary>
    /// Also sent as the "screen_name" value in the analytics event.
    /// </summary>
    public override string ScreenName => "SIMULADOR_JOYAS";

    [ObservableProperty]
    private Caratage? _selectedCaratage;

    [ObservableProperty]
    private Condition? _selectedCondition;

    [ObservableProperty]
    private JewelMaterial? _selectedMaterial;

    [ObservableProperty]
    private string _weight = string.Empty;

    [ObservableProperty]
    private string _errorWeight = string.Empty;

    [ObservableProperty]
    private string _errorCondition = string.Empty;

    /// <summary>
    /// Starts at -1 so that setting 0 in Initialize is a real change and fires
    /// OnSelectedMaterialIndexChanged.
    /// </summary>
    [ObservableProperty]
    private int _selectedMaterialIndex = -1;

    /// <summary>
    /// Starts at -1 for the same reason. It holds a caratage Id, not a list position, though the
    /// two coincide for the current list.
    /// </summary>
    [ObservableProperty]
    private int _selectedCaratageIndex = -1;

    [ObservableProperty]
    private bool _isValidWeight;

    /// <summary>
    /// False while conditions are loading or when the catalog load failed, true once it succeeded.
    /// </summary>
    [ObservableProperty]
    private bool _isValid;

    [ObservableProperty]
    private ObservableCollection<JewelMaterial> _materials = new();

    [ObservableProperty]
    private ObservableCollection<Caratage> _caratages = new();

    [ObservableProperty]
    private ObservableCollection<Condition> _conditions = new();

    #endregion Properties

    /// <summary>
    /// Resolved through DependencyService in the constructor rather than passed in like the other
    /// services.
    /// </summary>
    private readonly IApiManager apiManager;

    public JewelsViewViewModel(
        INavigationService navigationService,
        ILoadingService loadingService,
        IAlertService alertService) : base(navigationService, alertService, loadingService)
    {
        apiManager = DependencyService.Get<IApiManager>();
        InitializeErrorAlert();
    }

    #region Public Methods
    public override void Initialize()
    {
        base.Initialize();
        // The lists already hold items on a later visit, so returning here keeps the current
        // selections.
        if (Caratages.Count > 0)
        {
            return;
        }
        InitializeLists();

        // Setting both indexes queues their change handlers on the main thread, and the caratage
        // handler also clears SelectedCondition.
        SelectedCaratageIndex = 0;
        SelectedMaterialIndex = 0;

        // Assigned directly so the selections exist before the queued handlers run. Setting
        // SelectedCaratage here starts the condition load.
        SelectedMaterial = Materials.FirstOrDefault(material => material.Id == SelectedMaterialIndex);
        SelectedCaratage = Caratages.FirstOrDefault(caratage => caratage.Id == SelectedCaratageIndex);
    }

    private bool CanOpenPaymentScheme()
    {
        // Keeps the command disabled while a base-class task is running.
        if (IsBusy)
        {
            return false;
        }

        // An empty weight disables the command without showing a weight error.
        if (!string.IsNullOrEmpty(Weight))
        {
            // Each CanExecute query also refreshes IsValidWeight and ErrorWeight as a side effect.
            CheckValidWeight(Weight);
            return IsValidWeight && SelectedCaratage != null && SelectedMaterial != null && SelectedCondition != null;
        }

        return false;
    }

    [RelayCommand(CanExecute = nameof(CanOpenPaymentScheme))]
    private Task OpenPaymentScheme()
    {
        ReportAnalytics("calculadora_joyas", new Dictionary<string, object>
        {
            { "platform", DeviceInfo.Platform.ToString()},
            { "screen_name", ScreenName},
            { "material", SelectedMaterial?.Name ?? string.Empty},
            { "kilataje", SelectedCaratage?.Name ?? string.Empty},
            { "peso_aproximado", Weight},
            { "condicion_articulo", SelectedCondition?.Name ?? string.Empty},
        });

        // Only the weight, names, descriptions and condition abbreviation vary; the numeric fields
        // are fixed. For example, Weight "12.5" gives a Header of "12.5" followed by the
        // GramsTitle text.
        var parameters = new Dictionary<string, object>
        {
            {"FromView", "JewelsView" },
            { "Header", $"{Weight} {Strings.AppResources.GramsTitle}" },
            { "SubHeader", $"{SelectedMaterial?.Name} {SelectedCaratage?.Name}" },
            { "Weight", Weight },
            { "MaterialDescription", SelectedMaterial?.Description ?? string.Empty },
            { "CaratageDescription", SelectedCaratage?.Description ?? string.Empty},
            { "ConditionAbbreviation", SelectedCondition?.Abreviatura ?? string.Empty},
            { "SubBranch", 0 }, // En el caso de las joyas se envía cualquier subsucursal
            { "Cost", 0},
            { "FamilyId", 0},
            { "TypeId", 0},
            { "Quantity", "0"}
        };

        // Navigation is marshalled to the main thread inside the base class's ExecuteTaskSafely
        // wrapper.
        return ExecuteTaskSafely(async () =>
        {
            if (NavigationService is not null)
            {
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    await NavigationService.GoTo(PageType.JewelsSimulatorResult, parameters.ToIParameters());
                });
            }
        });
    }

    [RelayCommand]
    private async Task OpenInfo()
    {
        var popup = new HelpInformationBottomSheetEltenor
        {
            IconSource = "\uE949",
            Title = Strings.AppResources.HelpInfoTitle,
            Description = Strings.AppResources.HelpInfoDescriptionTitle,
            Sample1 = Strings.AppResources.HelpInfoSample1,
            Sample2 = Strings.AppResources.HelpInfoSample2
        };

        if (NavigationService is not null)
        {
            await MainThread.InvokeOnMainThreadAsync(async () => await NavigationService.ShowPopup(popup));
        }
    }

    private void CheckValidWeight(string weight)
    {
        // Allows up to three integer digits and an optional dot followed by one or two decimals.
        // For example, "125.5" and ".5" pass, while "1000" and "12." fail. The 100 ms timeout
        // makes a slow match throw.
        var reg = new Regex(@"^([0-9]{0,3})(\.[0-9]{1,2})?$", RegexOptions.None, TimeSpan.FromMilliseconds(100));
        IsValidWeight = reg.IsMatch(weight);

        ErrorWeight = IsValidWeight ? string.Empty : Strings.AppResources.JewelsWeightError;
    }

    /// <summary>
    /// Caratage Ids 0, 1 and 2 match their list positions, which the index-to-Id lookups rely on.
    /// </summary>
    private void InitializeLists()
    {
        //Materiales
        Materials.Add(new JewelMaterial
        {
            Id = 0,
            Name = "Oro",
            Description = "AU"
        });

        //Kilataje
        Caratages.Add(new Caratage
        {
            Id = 0,
            Name = "10K",
            CaratageK = 10,
            Description = "10_Q"
        });

        Caratages.Add(new Caratage
        {
            Id = 1,
            Name = "14K",
            CaratageK = 14,
            Description = "14_Q"
        });

        Caratages.Add(new Caratage
        {
            Id = 2,
            Name = "18K",
            CaratageK = 18,
            Description = "18_Q"
        });
    }

    /// <summary>
    /// Runs off the UI thread from OnSelectedCaratageChanged, so every change to Conditions is
    /// marshalled to the main thread. Nothing happens when no caratage is selected.
    /// </summary>
    public async Task GetConditions()
    {
        try
        {
            if (SelectedCaratage is not null)
            {
                await MainThread.InvokeOnMainThreadAsync(() => Conditions.Clear());
                IsValid = true;
                (BaseCatalogModel? response, GenericErrorResponse? error) = await apiManager.GetCatalogHechura(SelectedCaratage.CaratageK);
                // An API error leaves Conditions empty, shows the error text and raises an alert.
                if (error is not null)
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        ErrorCondition = Strings.AppResources.LoadingErrorCatalog;
                        IsValid = false;

                        HandleAlertError(error.Description);
                    });
                    return;
                }

                // A response with no Registries shows the error text but raises no alert.
                if (response?.Registries != null)
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        ErrorCondition = string.Empty;
                        IsValid = true;

                        foreach (var registry in response.Registries)
                        {
                            // A missing ExpPrendaria gives a null Name and Abreviatura, and
                            // Convert.ToInt32 of null gives an Id of 0.
                            Conditions.Add(new Condition
                            {
                                Name = registry.ExpPrendaria?.Description,
                                Id = Convert.ToInt32(registry.ExpPrendaria?.Id),
                                Abreviatura = registry.ExpPrendaria?.ExtendedDetail?.Abbreviation
                            });
                        }
                    });
                }
                else
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        ErrorCondition = Strings.AppResources.LoadingErrorCatalog;
                        IsValid = false;
                    });
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception from the request or the list refill is logged and shown as an alert.
            LogReporter.Report(ex);

            HandleAlertError(ex.Message);
        }
    }

    #endregion Public Methods

    #region Partial Methods
    /// <summary>
    /// Clearing the caratage to null skips the reload.
    /// </summary>
    partial void OnSelectedCaratageChanged(Caratage? value)
    {
        if (value is not null)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // The loading popup is pushed before the request and popped after GetConditions
                // returns.
                await MopupService.Instance.PushAsync(new LoadingPopup(), animate: true);

                IsValid = false;

                // Task.Run keeps the catalog request off the UI thread.
                await Task.Run(async () =>
                {
                    await GetConditions();
                });

                await MopupService.Instance.PopAsync();
            });
        }
    }

    /// <summary>
    /// The payment command requires a condition, so its enabled state is re-evaluated here.
    /// </summary>
    partial void OnSelectedConditionChanged(Condition? value)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            OpenPaymentSchemeCommand?.NotifyCanExecuteChanged();
        });
    }

    /// <summary>
    /// The first regex is unanchored, so any text that contains a digit passes. For example, "12a"
    /// is kept and then flagged by CheckValidWeight, while "abc" is replaced with the previous
    /// value.
    /// </summary>
    partial void OnWeightChanged(string? oldValue, string newValue)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            var reg = new Regex(@"(-?[0-9]+(\.[0-9]+)?)", RegexOptions.None, TimeSpan.FromMilliseconds(100));
            if (reg.IsMatch(newValue))
            {
                CheckValidWeight(newValue);

                OpenPaymentSchemeCommand?.NotifyCanExecuteChanged();
            }
            else
            {
                if (!string.IsNullOrEmpty(newValue))
                {
                    // Restoring the old value runs this handler again with that value.
                    Weight = oldValue ?? string.Empty;
                }
                else
                {
                    // Clearing the field re-evaluates the command, which then disables because the
                    // weight is empty.
                    OpenPaymentSchemeCommand?.NotifyCanExecuteChanged();
                }
            }
        });
    }

    partial void OnSelectedMaterialIndexChanged(int value)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            // The lookup is by Id, so an index with no matching Id, such as -1, sets
            // SelectedMaterial to null.
            SelectedMaterial = Materials.FirstOrDefault(m => m.Id == value);
        });
    }

    partial void OnSelectedCaratageIndexChanged(int value)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            SelectedCaratage = Caratages.FirstOrDefault(m => m.Id == value);
            // The condition list is reloaded for the new caratage, so the old condition is
            // dropped. This also triggers OnSelectedConditionChanged, which refreshes the command.
            SelectedCondition = null;
        });
    }
    #endregion Partial Methods

}
