/*
 * Runs a pawn-loan simulation page for one electronics item. OnApplyFirstParameters stores the
 * item type, category, catalog id and an ordered list of item attributes, then builds the display
 * model and email template from them. OnNavigatedTo then asks the API for an appraisal and, with
 * that value, for a loan offer, which fills Amount, MonthlyInterest, TotalPay and the invoice. The
 * commands copy those results into the model and navigate to the apply or summary page; the
 * summary path first emails the simulation to the user. The appraisal request reads the stored
 * fields, so OnApplyFirstParameters must run before OnNavigatedTo.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.QuasaNex.Extensions;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.QuasaNex.Templates;
using GartaTra.QuasaNex.Views.Simulator.Modals;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Enums.Simulator;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels;
using GartaTra.Domain.Interfaces.ViewModels.Simulator;
using GartaTra.Domain.Models.Simulator;
using GartaTra.Domain.Models.Simulator.Contracts;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.Legacy.Services.Models;
using GartaTra.Legacy.Services.Models.Originacion;
using GartaTra.UI.Popups;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Mopups.Services;
using System.ComponentModel;

namespace GartaTra.QuasaNex.ViewModels.Simulator;

public partial class SimulationPageViewModel : BasePageViewModel, ISimulationPageViewModel
{
    /// <summary>
    /// Resolved through DependencyService in the constructor rather than injected; it serves the
    /// appraisal, offer and email calls.
    /// </summary>
    private readonly IApiManager apiManager;
    private readonly IUserSessionUseCases _userSessionUseCases;
    /// <summary>
    /// Chooses the branch in both InitializeModel and GetDatosFolio; it is set once, in
    /// OnApplyFirstParameters.
    /// </summary>
    private ElectronicsType _type;
    /// <summary>
    /// Stays 0 until CrearPeticionAvaluo finds a user with a non-empty email. GoBack shows its exit
    /// popup only when this is above 0, and analytics events send it as user_id.
    /// </summary>
    private int _clientId;
    /// <summary>
    /// Rebuilt by InitializeModel; Amount, Invoice and ElectronicDescription are written again just
    /// before each navigation, because the offer arrives after the model is built.
    /// </summary>
    public PropertyModel _model { get; set; } = new();
    /// <summary>
    /// Set from the offer's base loan amount, truncated to int; it stays 0 until an offer is
    /// applied.
    /// </summary>
    [ObservableProperty]
    private int _amount;
    [ObservableProperty]
    private int _monthlyInterest;
    [ObservableProperty]
    private int _totalPay;
    /// <summary>
    /// The attributes shown in ItemDescription, which are _parameters without any "Usado" entries.
    /// </summary>
    private List<string> _showedParameters = new();
    /// <summary>
    /// Ordered item attributes from navigation. Indexes 0 to 3 are always read, so at least four
    /// entries are required. Screens and Tablets also read index 4, and Laptops reads indexes 4 and
    /// 5.
    /// </summary>
    private List<string> _parameters = new();
    /// <summary>
    /// Sent as Detalle.Tipo in the valued offer request.
    /// </summary>
    private string _category = string.Empty;
    /// <summary>
    /// Sent as Varios.Id in the first appraisal request, the one made before any value is known.
    /// </summary>
    private string _catalogId = string.Empty;
    /// <summary>
    /// A fixed label per type, set in InitializeModel; it goes to the model, the email and the
    /// navigation parameters.
    /// </summary>
    private string _typeSimulation = string.Empty;
    /// <summary>
    /// Email body text built from the type's template and the attributes, then passed to the email
    /// request and to the next pages.
    /// </summary>
    private string _template = string.Empty;
    /// <summary>
    /// The offer's folio. While it is empty, OnNavigatedTo runs the appraisal again; once it is
    /// set, later visits skip it.
    /// </summary>
    private string _invoice = string.Empty;
    [ObservableProperty]
    private string _typeName = string.Empty;
    [ObservableProperty]
    private string _iconSource = string.Empty;
    [ObservableProperty]
    private string _stepTitle = string.Empty;
    [ObservableProperty]
    private string _itemDescription = string.Empty;
    public SimulationPageViewModel(INavigationService navigationService, ILoadingService loadingService, IAlertService alertService, IUserSessionUseCases userSessionUseCases)
       : base(navigationService, alertService, loadingService)
    {
        _userSessionUseCases = userSessionUseCases;
        apiManager = DependencyService.Get<IApiManager>();
        InitializeErrorAlert();
    }

    /// <summary>
    /// Reports the offer-step analytics event, copies the latest offer into the model and navigates
    /// to SimulationApply. The dictionary keys must match what the destination page reads.
    /// </summary>
    [RelayCommand]
    private Task PawnPlaces()
    {
        SetAnalytics();
        // The model was built before the offer arrived, so the current invoice and amount are
        // copied in here.
        _model.Invoice = _invoice;
        _model.ElectronicDescription = _typeSimulation;
        _model.Amount = Amount;
        var parameters = new Dictionary<string, object>()
        {
            { "Model", _model },
            {"SendToPdf", true},
            { "TypeName", TypeName },
            { "TypeSimulation", _typeSimulation },
            { "Template", _template},
            { "ClientId", _clientId.ToString() }
        };
        return ExecuteTaskSafely(async () =>
        {
            if (NavigationService != null)
            {
                // Navigation is run on the main thread.
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    await NavigationService.GoTo(PageType.SimulationApply, parameters.ToIParameters());
                });
            }
        });
    }

    /// <summary>
    /// Opens the terms page without parameters.
    /// </summary>
    [RelayCommand]
    private Task Terms()
    {
        return ExecuteTaskSafely(async () =>
        {
            if (NavigationService != null)
            {
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    await NavigationService.GoTo(PageType.SimulationTerms);
                });
            }
        });
    }

    /// <summary>
    /// Reports a click event, refreshes the model, emails the simulation and then navigates to
    /// SimulationSummary with the same parameter set as PawnPlaces.
    /// </summary>
    [RelayCommand]
    private Task PdfSimulation()
    {
        Dictionary<string, object> parametersAnl = new()
        {
            { "action", AppResources.PdfSimulationTitle},
            { "user_id", _clientId },
            { "screen_name", Title ?? string.Empty}
        };
        ReportAnalytics("click", parametersAnl);

        return ExecuteTaskSafely(async () =>
        {

            _model.Invoice = _invoice;
            _model.ElectronicDescription = _typeSimulation;
            _model.Amount = Amount;
            // Awaited, so the email attempt finishes before navigation. A false result only shows
            // an alert and navigation still follows. An exception from GetCompleteUserInfo
            // propagates through this await to ExecuteTaskSafely, and navigation is then skipped.
            await System.Threading.Tasks.Task.Run(async () =>
            {
                var user = await _userSessionUseCases.GetCompleteUserInfo();
                // "N0" formats the amount with group separators and no decimals under the current
                // culture; for example, 12500 becomes "12,500" in en-US.
                ElectronicsSimulatorEmail request = SendEmailHelper.GetEmailRequest(user.ContactInfo.Email, user.PersonalInfo.FullName, "Contrato", _invoice, _typeSimulation, IconSource, _template, Amount.ToString("N0"));
                // SendEmail returns false both for a null response and for a caught exception.
                if (!await SendEmail(request))
                {
                    HandleAlertError(AppResources.GenericAlertMessage);
                }
            });
            var parameters = new Dictionary<string, object>()
            {
                { "Model", _model },
                {"SendToPdf", true},
                { "TypeName", TypeName },
                { "TypeSimulation", _typeSimulation },
                { "Template", _template},
                { "ClientId", _clientId.ToString() }
            };
            if (NavigationService != null)
            {
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    await NavigationService.GoTo(PageType.SimulationSummary, parameters.ToIParameters());
                });
            }
        });
    }

    /// <summary>
    /// Calls NavigationService.GoBack directly, so this command skips the exit popup from the
    /// GoBack override.
    /// </summary>
    [RelayCommand]
    private Task Back()
    {
        if (NavigationService != null)
        {
            return NavigationService.GoBack();
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Once a client id has been set, leaving the page shows a popup first. Its primary button
    /// closes the popup and runs the PDF/email flow, and its close button reports an exit event and
    /// then goes back. Without a client id, the page goes back straight away.
    /// </summary>
    public override async Task GoBack()
    {
        if (_clientId > 0)
        {
            var popup = new ExitSimulatorModal()
            {
                PrimaryButtonText = AppResources.PdfSimulationTitle,
                SecondaryButtonText = AppResources.ExitTitle,
                Source = "https://simulator-content.example/exit-simulation/14"
            };
            popup.PrimaryCommand = new Command(async () =>
            {
                await popup.Close();
                // PdfSimulationCommand is the command generated for PdfSimulation, run here with
                // no parameter.
                PdfSimulationCommand?.Execute(null);
            });
            popup.CloseCommand = new Command(async () =>
            {
                Dictionary<string, object> parametersAnl = new()
                {
                    { "action", AppResources.ExitTitle},
                    { "user_id", _clientId },
                    { "screen_name", Title ?? string.Empty}
                };
                ReportAnalytics("click", parametersAnl);
                await popup.Close();
                await base.GoBack();
            });
            // With no NavigationService the popup is never shown, so the back request does
            // nothing.
            if (NavigationService != null)
            {
                await NavigationService.ShowPopup(popup);
            }
        }
        else
        {
            await base.GoBack();
        }
    }

    /// <summary>
    /// Succeeds only when the API returns a response object. An error response is logged with its
    /// code and description; when both parts are null, it returns false without logging.
    /// </summary>
    private async Task<bool> SendEmail(ElectronicsSimulatorEmail request)
    {
        try
        {
            var (emailResponse, errorResponse) = await apiManager.SendEmail(request);
            if (emailResponse != null)
            {
                return true;
            }
            else if (errorResponse != null)
            {
                LogReporter.Report(new Exception(errorResponse.ErrorCode + " " + errorResponse.Description));
            }

            return false;
        }
        catch (Exception ex)
        {
            // Both logs and alerts; the caller also alerts when it gets false.
            LogReporter.Report(ex);
            HandleAlertError(AppResources.GenericAlertMessage);
            return false;
        }
    }

    /// <summary>
    /// Builds the offer-step event, adding each attribute in order as spec_1, spec_2 and so on. For
    /// example, ["Sony", "X90", "Usado"] gives spec_1=Sony, spec_2=X90, spec_3=Usado. Unlike the
    /// description, "Usado" entries are kept.
    /// </summary>
    private void SetAnalytics()
    {
        Dictionary<string, object> parameters = new()
        {
            { "step", "1 Oferta" },
            { "user_id", _clientId }
        };
        // The index is 1-based so the keys start at spec_1, and the value is read at i - 1.
        for (int i = 1; i <= _parameters.ToArray().Length; i++)
        {
            parameters.Add($"spec_{i}", _parameters.ToArray()[i - 1]);
        }
        parameters.Add("screen_name", Title ?? string.Empty);
        // The event name is "Simulacion " followed by the type title set in InitializeModel.
        ReportAnalytics("Simulacion " + TypeName, parameters);
    }

    /// <summary>
    /// Puts a bullet before each entry and three spaces after it; for example, ["A", "B"] gives "•A
    /// •B   ". An empty list gives an empty string.
    /// </summary>
    private string BuildDescription(List<string> showedParameters)
    {
        string parametrosMostrados = "";

        foreach (string parametro in showedParameters)
        {
            parametrosMostrados = parametrosMostrados + "•" + parametro + "   ";
        }

        return parametrosMostrados;
    }

    /// <summary>
    /// Builds the display model, description, icon, labels and email template from _type and
    /// _parameters. It must run after _parameters is assigned, and throws
    /// ArgumentOutOfRangeException if there are fewer attributes than the type's branch reads.
    /// </summary>
    private void InitializeModel()
    {
        // Removes exact "Usado" entries from the shown text only; the model, template and folio
        // still get every attribute by index.
        _showedParameters = _parameters.AsEnumerable().Where(x => x != "Usado").ToList();
        ItemDescription = BuildDescription(_showedParameters);
        _model = new PropertyModel()
        {
            PropertyOne = _parameters[0],
            PropertyTwo = _parameters[1],
            PropertyThree = _parameters[2],
            PropertyFour = _parameters[3],
            Amount = Amount,
            ElectronicsType = _type,
            ElectronicDescription = _typeSimulation,
            ItemsInformation = new List<PawnInformationItem>()
        };
        // Each branch sets the title, icon, label and template and adds one labelled item per
        // attribute. Any other type leaves those values as they were, which is empty on the first
        // run.
        switch (_type)
        {
            case ElectronicsType.Screens:
                TypeName = AppResources.ScreensTitle;
                IconSource = "https://www.pawnshop.example/storage/pantallas.png";
                _typeSimulation = "Pantalla";
                // Index i of the template is filled with attribute i; Screens passes five
                // arguments.
                _template = string.Format(
                OriginacionEmailConstants.ScreenTemplate,
                _parameters[0],
                _parameters[1],
                _parameters[2],
                _parameters[3],
                _parameters[4]);
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Marca",
                    PropertyItem = _parameters[0],
                });
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Modelo",
                    PropertyItem = _parameters[1],
                });
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Tamaño",
                    PropertyItem = _parameters[2],
                });
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Característica Especial",
                    PropertyItem = _parameters[3],
                });
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Condición",
                    PropertyItem = _parameters[4],
                });
                // For Screens, PropertyFive holds the condition, the fifth attribute.
                _model.PropertyFive = _parameters[4];
                break;
            case ElectronicsType.Laptops:
                TypeName = AppResources.LaptopsTitle;
                IconSource = "https://www.pawnshop.example/storage/laptops.png";
                _typeSimulation = "Laptop";
                _template = string.Format(
                OriginacionEmailConstants.LaptopTemplate,
                _parameters[0],
                _parameters[1],
                _parameters[2],
                _parameters[3],
                _parameters[4],
                _parameters[5]);
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Marca",
                    PropertyItem = _parameters[0],
                });
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Modelo",
                    PropertyItem = _parameters[1],
                });
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Versión",
                    PropertyItem = _parameters[2],
                });
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Memoria Interna",
                    PropertyItem = _parameters[3],
                });
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Memoria RAM",
                    PropertyItem = _parameters[4],
                });
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Condición",
                    PropertyItem = _parameters[5],
                });
                // For Laptops, PropertyFive holds the RAM attribute and PropertySix the condition.
                _model.PropertyFive = _parameters[4];
                _model.PropertySix = _parameters[5];
                break;
            case ElectronicsType.Consoles:
                TypeName = AppResources.ConsolesTitle;
                IconSource = "https://www.pawnshop.example/storage/consolas.png";
                _typeSimulation = "Consola";
                _template = string.Format(
                OriginacionEmailConstants.ConsoleTemplate,
                _parameters[0],
                _parameters[1],
                _parameters[2],
                _parameters[3]);
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Marca",
                    PropertyItem = _parameters[0],
                });
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Modelo",
                    PropertyItem = _parameters[1],
                });
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Versión",
                    PropertyItem = _parameters[2],
                });
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Condición",
                    PropertyItem = _parameters[3],
                });
                // Consoles and Phones use four attributes and set no PropertyFive.
                break;
            case ElectronicsType.Phones:
                TypeName = AppResources.PhonesTitle;
                IconSource = "https://www.pawnshop.example/storage/celulares.png";
                _typeSimulation = "Celular";
                _template = string.Format(
                OriginacionEmailConstants.PhoneTemplate,
                _parameters[0],
                _parameters[1],
                _parameters[2],
                _parameters[3]);
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Marca",
                    PropertyItem = _parameters[0],
                });
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Modelo",
                    PropertyItem = _parameters[1],
                });
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Capacidad",
                    PropertyItem = _parameters[2],
                });
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Condición",
                    PropertyItem = _parameters[3],
                });
                break;
            case ElectronicsType.Tablets:
                TypeName = AppResources.TabletsTitle;
                IconSource = "https://www.pawnshop.example/storage/tablets.png";
                _typeSimulation = "Tableta";
                _template = string.Format(
                OriginacionEmailConstants.TabletsTemplate,
                _parameters[0],
                _parameters[1],
                _parameters[2],
                _parameters[3],
                _parameters[4]);
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Marca",
                    PropertyItem = _parameters[0],
                });
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Modelo",
                    PropertyItem = _parameters[1],
                });
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Tamaño",
                    PropertyItem = _parameters[2],
                });
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Capacidad",
                    PropertyItem = _parameters[3],
                });
                _model.ItemsInformation.Add(new PawnInformationItem
                {
                    PropertyDescription = "Condición",
                    PropertyItem = _parameters[4],
                });
                _model.PropertyFive = _parameters[4];
                break;
        }
        // Copied after the switch so that every branch's icon reaches the model.
        _model.IconSource = IconSource;
    }

    /// <summary>
    /// Runs on the thread pool and makes two API calls in order. First a catalog-id request returns
    /// the appraisal value; then a request carrying that value returns offers, and the first offer
    /// fills the bound properties on the main thread. Its exceptions are caught and logged here, so
    /// the returned task does not fault.
    /// </summary>
    private Task AppraisalConsult()
    {
        return Task.Run(async () =>
        {
            try
            {
                AvaluoRequest request = await CrearPeticionAvaluo();
                var (appraisal, appraisalError) = await apiManager.GetAvaluos(request);
                // An appraisal error stops the flow before any offer request is made.
                if (appraisalError != null)
                {
                    HandleAlertError(AppResources.LoadingErrorCatalog);
                    return;
                }
                if (appraisal != null)
                {
                    // A missing appraisal value becomes 0 through GetValueOrDefault. Since 0 is
                    // not null, the second request still takes the valued branch.
                    decimal? value = appraisal?.CurrentValues?.Appraisal?.Appraisal;
                    var offersRequest = await CrearPeticionAvaluo(value.GetValueOrDefault());
                    var (offers, offersError) = await apiManager.GetOfertas(offersRequest);
                    // An offer error shows an alert but does not return, so offers that are also
                    // returned are still applied.
                    if (offersError != null)
                    {
                        HandleAlertError(AppResources.LoadingErrorCatalog);
                    }
                    if (offers != null)
                    {
                        await MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            try
                            {
                                // Casting decimal to int truncates toward zero, so 1234.99 becomes
                                // 1234. A null chain gives 0. An empty Offers list makes First()
                                // throw, which is logged below and leaves the values unchanged.
                                Amount = (int)(offers?.Offers?.First()?.OfferRecommendation?.BaseOffer?.LoanAmount?.BaseAmount ?? 0.0m);
                                MonthlyInterest = (int)(offers?.Offers?.First()?.OfferRecommendation?.BaseOffer?.MonthlyInterest ?? 0.0m);
                                TotalPay = (int)(offers?.Offers?.First()?.OfferRecommendation?.BaseOffer?.TotalPay ?? 0.0m);
                                // Setting the folio stops later OnNavigatedTo calls from repeating
                                // the appraisal.
                                _invoice = offers?.Folio ?? string.Empty;
                            }
                            catch (Exception exception)
                            {
                                LogReporter.Report(exception);
                            }
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                LogReporter.Report(ex);
                // The exception's own message is shown to the user.
                HandleAlertError(ex.Message);
            }
        });
    }

    /// <summary>
    /// With no value, it builds the catalog lookup that uses Varios.Id. With a value, including 0,
    /// it builds the priced request with folio data. A user whose email is empty is sent as client
    /// 0 with zero ratings, and _clientId is left unchanged.
    /// </summary>
    private async Task<AvaluoRequest> CrearPeticionAvaluo(decimal? ValorAvaluo = null)
    {
        AvaluoRequest request = new();
        var user = await _userSessionUseCases.GetCompleteUserInfo();
        if (!string.IsNullOrEmpty(user.ContactInfo.Email))
        {
            // Side effect: this enables the GoBack popup and the user_id in analytics events.
            _clientId = user.MembershipInfo.IdClient;
            request.InformacionCliente = new Informacioncliente
            {
                IdCliente = _clientId,
                Calificacion = new Calificacion
                {
                    Aforo = user.MembershipInfo.MidasRating,
                    SobreAforo = user.MembershipInfo.OverCapacity
                }
            };
        }
        else {
            request.InformacionCliente = new Informacioncliente
            {
                IdCliente = 0,
                Calificacion = new Calificacion
                {
                    Aforo = 0,
                    SobreAforo = 0
                }
            };
        }
        if (ValorAvaluo != null)
        {
            // The folio gets the value truncated to int while Avaluo keeps the decimal; for
            // example, 1500.75 gives Avaluo 1500.75 and folio Avaluo 1500.
            request.Bien = new Bien
            {
                Categorias = new Categorias
                {
                    Canal = new Canal
                    {
                        NombreCanal = "Sucursal",
                        GuidCanal = "0",
                    }
                },
                GuidBien = 6,
                CantidadBienes = 1,
                Varios = new Varios
                {
                    Avaluo = (decimal)ValorAvaluo,
                    Detalle = new DetalleVarios
                    {
                        MontoAvaluo = (decimal)ValorAvaluo,
                        SubRamo = AppResources.ElectronicsSubBranchAbbreviation,
                        Tipo = _category,
                    },
                    DatosFolio = GetDatosFolio((int)ValorAvaluo),
                }
            };
        }
        else
        {
            request.Bien = new Bien
            {
                Categorias = new Categorias
                {
                    Canal = new Canal
                    {
                        NombreCanal = "Sucursal",
                        GuidCanal = "0",
                    }
                },
                GuidBien = 6,
                CantidadBienes = 1,
                Varios = new Varios
                {
                    Id = _catalogId,
                }
            };
        }
        return request;
    }

    /// <summary>
    /// Always fills Valor1 to Valor4 from the first four attributes, then adds the category
    /// abbreviation and extra values by type, matching the attribute counts InitializeModel reads.
    /// Any other type leaves Categoria and Valor5/Valor6 unset.
    /// </summary>
    private DatosFolio GetDatosFolio(int ValorAvaluo)
    {
        DatosFolio folioData = new DatosFolio()
        {
            Avaluo = ValorAvaluo,
            Valor1 = _parameters[0],
            Valor2 = _parameters[1],
            Valor3 = _parameters[2],
            Valor4 = _parameters[3],
        };
        switch (_type)
        {
            case ElectronicsType.Laptops:
                folioData.Categoria = AppResources.LaptopsCategoryAbbreviation;
                folioData.Valor5 = _parameters[4];
                folioData.Valor6 = _parameters[5];
                break;
            case ElectronicsType.Screens:
                folioData.Categoria = AppResources.ScreensCategoryAbbreviation;
                folioData.Valor5 = _parameters[4];
                break;
            case ElectronicsType.Tablets:
                folioData.Categoria = AppResources.TabletsCategoryAbbreviation;
                folioData.Valor5 = _parameters[4];
                break;
            case ElectronicsType.Phones:
                folioData.Categoria = AppResources.PhonesCategoryAbbreviation;
                break;
            case ElectronicsType.Consoles:
                folioData.Categoria = AppResources.ConsolesCategoryAbbreviation;
                break;
        }

        return folioData;
    }

    /// <summary>
    /// Only fetches when no invoice exists yet. A loading popup covers the two-step request, and
    /// because AppraisalConsult handles its own failures, the popup is also removed when a request
    /// fails.
    /// </summary>
    public override void OnNavigatedTo()
    {
        base.OnNavigatedTo();
        if (string.IsNullOrWhiteSpace(_invoice))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await MopupService.Instance.PushAsync(new LoadingPopup(), true);
                await AppraisalConsult();
                await MopupService.Instance.PopAsync(true);
            });
        }
    }

    /// <summary>
    /// Expects a BaseParameter with the keys ScreenType, Category, CatalogId and Parameters. A
    /// missing key throws KeyNotFoundException and a mismatched value throws InvalidCastException.
    /// </summary>
    public override void OnApplyFirstParameters(IParameters parameters)
    {
        base.OnApplyFirstParameters(parameters);
        var parametersDictionary = ((GartaTra.Domain.Parameters.BaseParameter)parameters).Parameters;
        _type = (ElectronicsType)parametersDictionary["ScreenType"];
        _category = (string)parametersDictionary["Category"];
        _catalogId = (string)parametersDictionary["CatalogId"];
        _parameters = (List<string>)parametersDictionary["Parameters"];
        // Runs synchronously so TypeName is ready before the title is composed below.
        InitializeModel();
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            Title = "Simulador de " + TypeName;
            var result = await _userSessionUseCases.GetUsername();
            // The greeting is set only when the lookup succeeds with a non-empty name; otherwise
            // StepTitle stays empty.
            if (result.status && !string.IsNullOrEmpty(result.value))
            {
                StepTitle = "¡Hola, " + result.value + "!";
            }
        });
    }
}
