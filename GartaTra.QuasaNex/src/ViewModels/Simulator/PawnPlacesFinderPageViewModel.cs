/*
 * Lets the user type a postal code, looks up to three nearby Sucursal branches once it has five
 * characters, shows them, and then either continues to the electronics simulation page with the
 * chosen place or returns home. OnApplyFirstParameters must run first: it fills _model, _sendToPdf
 * and the other navigation values that LoadData, Verify, SetAnalytics and GoBack read later.
 * _sendToPdf decides whether branches can be selected, which path Verify takes and whether leaving
 * may send an email. AddedCP gates VerifyCommand; LoadData and ClearItems change it and then
 * refresh the command.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.QuasaNex.Extensions;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.QuasaNex.Views.Simulator.Modals;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Extensions;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels;
using GartaTra.Domain.Interfaces.ViewModels.Simulator;
using GartaTra.Domain.Models.Simulator;
using GartaTra.Domain.Parameters;
using GartaTra.Legacy.Models;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.Legacy.Services.Models.Originacion;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using System.Collections.ObjectModel;

namespace GartaTra.QuasaNex.ViewModels.Simulator;

public partial class PawnPlacesFinderPageViewModel : BasePageViewModel, IPawnPlacesFinderPageViewModel
{
    /// <summary>
    /// Spec strings copied from the model in OnApplyFirstParameters, kept in order so SetAnalytics
    /// can emit them as numbered spec keys.
    /// </summary>
    private List<string> _parameters = [];
    /// <summary>
    /// Resolved through DependencyService in the constructor and left unassigned when no
    /// IApiManager is registered.
    /// </summary>
    private readonly IApiManager apiManager;
    private readonly IUserSessionUseCases _userSessionUseCases;

    private PropertyModel? _model;
    /// <summary>
    /// When true, branches are selectable, Verify forwards to the simulation page and the exit
    /// popup's primary action may email the simulation.
    /// </summary>
    private bool _sendToPdf;
    private string _typeName = string.Empty;
    private string _typeSimulation = string.Empty;
    private string _template = string.Empty;
    private string _clientId = string.Empty;

    [ObservableProperty]
    private SelectLocationItemModel? _selectedItem;

    [ObservableProperty]
    private string _postalCode = string.Empty;

    [ObservableProperty]
    private string _errorCP = string.Empty;

    [ObservableProperty]
    private string _buttonText = string.Empty;

    [ObservableProperty]
    private bool _isValidCP = true;

    /// <summary>
    /// Backs CanVerifyCommand, so the verify button is enabled only after a lookup has produced at
    /// least one branch.
    /// </summary>
    [ObservableProperty]
    private bool addedCP = false;

    [ObservableProperty]
    private ObservableCollection<SelectLocationItemModel> _locationItems = [];

    public PawnPlacesFinderPageViewModel(
        INavigationService navigationService, 
        IAlertService alertService, 
        ILoadingService loadingService,
        IUserSessionUseCases userSessionUseCases) 
        : base(navigationService, alertService, loadingService)
    {
        _userSessionUseCases = userSessionUseCases;

        // The pattern match assigns only when Get returns a non-null IApiManager.
        if (DependencyService.Get<IApiManager>() is IApiManager api)
        {
            apiManager = api;
        }

        InitializeErrorAlert();
    }

    public override async Task GoBack()
    {
        ExitSimulatorModal popup = new ()
        {
            PrimaryButtonText = AppResources.PdfSimulationTitle,
            SecondaryButtonText = AppResources.ExitTitle,
            Source = "https://simulator-content.pawnservices.example/exit-simulation/14"
        };

        // Primary action: reports the click, optionally emails the simulation, then closes the
        // exit popup and shows a success modal whose button goes home.
        popup.PrimaryCommand = new Command(async () =>
        {
            Dictionary<string, object> parameters = new()
            {
                ["action"] = AppResources.PdfSimulationTitle,
                ["user_id"] = _clientId,
                ["screen_name"] = Title ?? string.Empty,
            };

            ReportAnalytics("click", parameters);

            if (LoadingService is not null)
            {
                using (await LoadingService.Show())
                {
                    // Session lookups and the email call run on a worker thread while the loading
                    // indicator stays up until the using scope ends.
                    await Task.Run(async () =>
                    {
                        if (_model is not null)
                        {
                            string name = _userSessionUseCases.GetUsername().Result.value;
                            string email = _userSessionUseCases.GetEmail().Result.value;

                            // The email goes out only when PDF sending is on and both session
                            // values are non-empty; "N0" formats an amount of 12345.6 as "12,346"
                            // under en-US.
                            if (_sendToPdf && !string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(email))
                            {
                                ElectronicsSimulatorEmail request = SendEmailHelper.GetEmailRequest(
                                    email, name,
                                    "Contrato", _model.Invoice,
                                    _typeSimulation, _model.IconSource, _template, _model.Amount.ToString("N0"));

                                if (!await SendEmail(request))
                                    HandleAlertError(AppResources.GenericAlertMessage);
                            }
                        }
                    });
                }
            }

            // The success modal is built after the loading scope, so it appears only once the
            // email attempt has finished; a failed send shows an alert but the flow still
            // continues.
            SuccessSimulatorModal successModal = new();
            successModal.PrimaryCommand = new Command(async () =>
            {
                await successModal.Close();
                if (NavigationService is not null)
                    await NavigationService.GoTo(PageType.Home);
            });

            await popup.Close();

            if (NavigationService is not null)
                await NavigationService.ShowPopup(successModal);
        });
        // Close action: reports the exit click, closes the popup and navigates back without
        // sending anything.
        popup.CloseCommand = new Command(async () =>
        {
            Dictionary<string, object> parameters = new()
            {
                ["action"] = AppResources.ExitTitle,
                ["user_id"] = _clientId,
                ["screen_name"] = Title ?? string.Empty,
            };
            ReportAnalytics("click", parameters);

            await popup.Close();

            if (NavigationService is not null)
                await NavigationService.GoBack();
        });

        if (NavigationService is not null)
            await NavigationService.ShowPopup(popup);
    }

    [RelayCommand]
    private void CleanEntry() => PostalCode = string.Empty;

    bool CanVerifyCommand() => AddedCP;

    [RelayCommand(CanExecute = nameof(CanVerifyCommand))]
    private async Task Verify()
    {
        // With PDF sending on, the selected branch label and postal code are written into the
        // shared model, step-3 analytics are reported, and the model moves on to the simulation
        // page with SendToPdf passed as false; otherwise the user goes home.
        if (_sendToPdf && _model is not null)
        {
            // An absent selection stores an empty string, not null.
            _model.PawnPlace = SelectedItem?.ShortPawnDirection ?? string.Empty;
            _model.CPNumber = PostalCode;

            SetAnalytics(true);

            Dictionary<string, object> parameters = new()
            {
                ["Model"] = _model,
                ["SendToPdf"] = false,
                ["TypeName"] = _typeName,
                ["TypeSimulation"] = _typeSimulation,
                ["Template"] = _template,
                ["ClientId"] = _clientId.ToString()
            };

            if (NavigationService is not null)
            {
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    await NavigationService.GoTo(PageType.ElectronicsSimulation, parameters.ToIParameters());
                });
            }
        }
        else
        {
            if (NavigationService is not null)
            {
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    await NavigationService.GoTo(PageType.Home);
                });
            }
        }
    }

    public override void OnApplyFirstParameters(IParameters parameters)
    {
        base.OnApplyFirstParameters(parameters);

        // The cast and the dictionary lookups throw when the parameters are not a BaseParameter or
        // a key is missing; every key listed here is required.
        BaseParameter baseParameter = (BaseParameter)parameters;

        _model = (PropertyModel)baseParameter.Parameters["Model"];
        _sendToPdf = (bool)baseParameter.Parameters["SendToPdf"];
        _typeName = (string)baseParameter.Parameters["TypeName"];
        _typeSimulation = (string)baseParameter.Parameters["TypeSimulation"];
        _template = (string)baseParameter.Parameters["Template"];
        _clientId = (string)baseParameter.Parameters["ClientId"];

        Title = AppResources.SetYourPostalCodeTitle;
        // The button label follows the mode: continue when sending to PDF, home otherwise.
        ButtonText = _sendToPdf ? AppResources.ButtonContinueText : AppResources.HomeTitle;

        // Starts disabled, so verification needs a fresh successful lookup on this page.
        AddedCP = false;

        // The model must hold at least four items, and Tablets, Screens and Laptops types need
        // more (up to index 5 for Laptops). Otherwise indexing throws.
        List<string> parameterModels = [
            _model.ItemsInformation[0].PropertyItem,
            _model.ItemsInformation[1].PropertyItem,
            _model.ItemsInformation[2].PropertyItem,
            _model.ItemsInformation[3].PropertyItem
        ];

        // Phones and Consoles report only the four shared specs to analytics.
        switch (_model.ElectronicsType)
        {
            case Domain.Enums.Simulator.ElectronicsType.Tablets:
            case Domain.Enums.Simulator.ElectronicsType.Screens:
                parameterModels.Add(_model.ItemsInformation[4].PropertyItem);
                parameterModels.Add(_model.ItemsInformation[4].PropertyItem);
                break;
            case Domain.Enums.Simulator.ElectronicsType.Laptops:
                parameterModels.Add(_model.ItemsInformation[4].PropertyItem);
                parameterModels.Add(_model.ItemsInformation[5].PropertyItem);
                break;
            case Domain.Enums.Simulator.ElectronicsType.Phones:
            case Domain.Enums.Simulator.ElectronicsType.Consoles:
            default:
                break;
        }

        // Replaces any earlier list, so re-applying parameters never stacks specs.
        _parameters = parameterModels;
    }

    private void ClearItems()
    {
        // Posted to the main thread because it changes bound properties; clearing SelectedItem
        // also fires OnSelectedItemChanged, which deselects the old item.
        MainThread.BeginInvokeOnMainThread(() =>
        {
            try
            {
                SelectedItem = null;
                AddedCP = false;
                VerifyCommand?.NotifyCanExecuteChanged();
                LocationItems.Clear();
            }
            catch (Exception ex)
            {
                LogReporter.Report(ex);
            }
        });
    }

    /// <summary>
    /// Returns true only when a response object comes back; an error-only result is logged and
    /// gives false, and an exception is logged, raises an alert and also gives false.
    /// </summary>
    async Task<bool> SendEmail(ElectronicsSimulatorEmail request)
    {
        try
        {
            (ElectronicsEmailResponse? response, var error) = await apiManager.SendEmail(request);
            if (response is not null)
            {
                return true;
            }
            else if (error is not null)
            {
                LogReporter.Report(new Exception(error.ErrorCode + " " + error.Description));
            }

            return false;
        }
        catch (Exception ex)
        {
            LogReporter.Report(ex);
            HandleAlertError(AppResources.GenericAlertMessage);
            return false;
        }
    }

    void SetAnalytics(bool isSelected)
    {
        // Step 2 is reported when branches load, step 3 when the user confirms one.
        string step = isSelected ? "3 Sucursal" : "2 Codigo Postal";
        Dictionary<string, object> parameters = new()
        {
            ["step"] = step,
            ["user_id"] = _clientId
        };
        var items = _parameters.ToArray();
        // The keys are 1-based: four specs become spec_1 through spec_4, mapped to items[0]
        // through items[3].
        for (int i = 1; i <= items.Length; i++)
        {
            parameters.Add(($"spec_{i}"), items[i - 1]);
        }
        // The loan amount falls back to 0 when no model is set.
        parameters.Add("prestamo", _model?.Amount ?? 0);
        parameters.Add("codigo_postal", PostalCode);
        if (isSelected)
        {
            if (SelectedItem is not null)
                parameters.Add("sucursal", SelectedItem.PawnName);
        }

        parameters.Add("screen_name", Title ?? string.Empty);

        // The event name is built from the type, so a _typeName of "X" reports "Simulacion_X".
        ReportAnalytics($"Simulacion_{_typeName}", parameters);
    }

    /// <summary>
    /// Queries branches for the current postal code and fills LocationItems; it is called from a
    /// worker thread and sends every UI change back to the main thread itself.
    /// </summary>
    async Task LoadData()
    {
        if (_model is null) return;

        // Old results are cleared before the request so they are not shown while a new code is
        // being looked up.
        await MainThread.InvokeOnMainThreadAsync(LocationItems.Clear);
        
        try
        {
            // The article is the lower-cased description of the electronics type, and limite caps
            // the reply at three branches.
            PostalCodeRequest sucursalesRequest = new ()
            {
                codigo_postal = PostalCode,
                articulo = _model.ElectronicsType.GetDescription().ToLower(),
                limite = 3
            };

            (List<Sucursal>? response, GenericErrorResponse? error) = await apiManager.GetSucursalUsingCP(sucursalesRequest);
            // An error wins over any response: the code is marked invalid and a generic alert is
            // shown.
            if (error is not null)
            {
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    IsValidCP = false;
                    HandleAlertError(AppResources.GenericAlertMessage);
                });
            }
            else if (response is not null && response.Count > 0)
            {
                SetAnalytics(false);

                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    foreach (Sucursal sucursal in response)
                    {
                        // Only the first branch in the reply is recommended and preselected, and
                        // only in PDF mode; distance arrives in metres, so "2530" becomes 2.53 and
                        // shows as "2.5", while a value that does not parse lands in the catch
                        // below.
                        LocationItems.Add(new()
                        {
                            IsRecomended = response[0].sucursal_id == sucursal.sucursal_id && _sendToPdf,
                            IsSelected = response[0].sucursal_id == sucursal.sucursal_id && _sendToPdf,
                            CanSelect = _sendToPdf,
                            PawnName = sucursal.sucursal_nombre,
                            PawnDirection = $"{sucursal.sucursal_direccion}, {sucursal.sucursal_colonia}, {sucursal.sucursal_municipio}, CP {sucursal.sucursal_codigo_postal}",
                            ShortPawnDirection = sucursal.sucursal_nombre  + " - " + sucursal.sucursal_direccion,
                            DirectionDistance = (float.Parse(sucursal.sucursal_distancia) / 1000.0f).ToString("0.0"),
                            MapDirection = sucursal.sucursal_google_maps,
                            GoogleMapsDirection = sucursal.sucursal_google_maps
                        });
                    }
                    IsValidCP = true;
                    AddedCP = true;

                    // Selecting the first item fires OnSelectedItemChanged, which keeps its
                    // IsSelected flag in step with the selection.
                    SelectedItem = LocationItems.FirstOrDefault();
                    ErrorCP = string.Empty;
                });
            }
            else
            {
                // An empty or missing reply counts as no coverage: the error text is shown inline
                // and no alert pops up.
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    IsValidCP = false;
                    ErrorCP = AppResources.EnterValidPostalCodeTitle;
                });
            }

            // Runs after every non-throwing outcome so the button state matches AddedCP.
            await MainThread.InvokeOnMainThreadAsync(() =>
            {
                VerifyCommand?.NotifyCanExecuteChanged();
            });
        }
        catch (Exception ex)
        {
            // Covers network and parse failures alike: the exception is logged and a generic alert
            // is shown.
            LogReporter.Report(ex);
            HandleAlertError(AppResources.GenericAlertMessage);
        }
    }

    async partial void OnSelectedItemChanged(SelectLocationItemModel? oldValue, SelectLocationItemModel? newValue)
    {
        // In home mode items cannot be selected, so selection flags are left alone.
        if (!_sendToPdf) return;

        await MainThread.InvokeOnMainThreadAsync(() =>
        {
            if (oldValue is not null)
                oldValue.IsSelected = false;

            if (newValue is not null)
                newValue.IsSelected = true;
        });
    }

    partial void OnPostalCodeChanged(string oldValue, string newValue)
    {
        // Only an exact length of five starts a lookup. Typing "1234" clears the results, "12345"
        // loads them, and editing to "12346" loads again and replaces the list; longer input
        // leaves the list as it is.
        if (newValue.Length == 5)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                if (LoadingService is not null)
                {
                    using (await LoadingService.Show())
                    {
                        // LoadData runs off the UI thread while the loading indicator stays
                        // visible until it finishes.
                        await Task.Run(async () =>
                        {
                            await LoadData();
                        });
                    }
                }
            });
        }
        else if (newValue.Length < 5)
        {
            ClearItems();
        }
    }

    public void LaunchMaps(SelectLocationItemModel sucursal)
    {
        // The map link is opened as a Uri when present; new Uri throws if the text is not an
        // absolute address.
        MainThread.BeginInvokeOnMainThread(async () => {
            string informationDirection = sucursal.MapDirection;
            if (!string.IsNullOrEmpty(informationDirection))
                await Launcher.OpenAsync(new Uri(informationDirection));
        });
    }
}
