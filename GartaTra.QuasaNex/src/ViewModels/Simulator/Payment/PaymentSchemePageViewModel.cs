/*
 * Loads the payment schemes offered for one pawn article and keeps the IsSelected flags of the
 * list in step with SelectedScheme. OnApplyFirstParameters must run first: it copies the article
 * data from the navigation parameters into private fields and, through SetHeader, sets the title,
 * icon and branch. OnNavigatedTo then, only while Items is empty, shows a loading popup and runs
 * AppraisalConsult. For each contract type, AppraisalConsult asks GetAvaluos for a valuation,
 * passes the authorized loan or reference value to GetOfertas, and adds one Item per returned base
 * offer on the main thread. CreateAppraisalRequest builds both requests from the session user and
 * those fields.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.Domain.Enums.Simulator;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels;
using GartaTra.Domain.Interfaces.ViewModels.Simulator.Payment;
using GartaTra.Domain.Models.Eltenor;
using GartaTra.Domain.Models.Simulator;
using GartaTra.Domain.Models.Simulator.Contracts;
using GartaTra.Domain.Parameters;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.Legacy.Services.Models;
using GartaTra.UI.Popups;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Mopups.Pages;
using Mopups.Services;
using static GartaTra.Domain.Enums.Simulator.ContractType;

namespace GartaTra.QuasaNex.ViewModels.Simulator.Payment;

/// <summary>
/// The PaymentSchemePageViewModel class for ContentPage and ViewModel.
///</summary>
public partial class PaymentSchemePageViewModel : BasePageViewModel, IPaymentSchemePageViewModel
{
    #region READONLY & CONST

    /// <summary>
    /// Resolved through DependencyService in the constructor rather than injected like the other
    /// services.
    /// </summary>
    private readonly IApiManager apiManager;
    private readonly IUserSessionUseCases _userSessionUseCases;
    #endregion

    #region VARIABLES

    /// <summary>
    /// Article data filled by OnApplyFirstParameters and read by CreateAppraisalRequest; each keeps
    /// its default value until then.
    /// </summary>
    decimal _weight;
    decimal _cost;
    int _quantity;
    int _familyId;
    int _typeId;
    int _branch;
    int _subBranch;
    string _caratage, _material, _condition;
    #endregion

    #region BINDABLE PROPERTIES

    /// <summary>
    /// One entry per offer, in the order offers arrive; Id is a running index across both contract
    /// types, starting at 0.
    /// </summary>
    [ObservableProperty]
    private ObservableCollection<Item> _items = [];
    [ObservableProperty]
    private Item _selectedScheme;

    [ObservableProperty]
    private UserInformation _currentClient;

    [ObservableProperty]
    private string _header, _subHeader;

    [ObservableProperty]
    private string _articleTitle, _articleIcon;
    #endregion

    #region PUBLIC METHODS

    /// <summary>
    /// Constructor - https://learn.microsoft.com/en-us/dotnet/csharp/programming-guide/classes-and-structs/constructors
    /// </summary>
    /// <param name="navigationService"></param>
    /// <param name="loadingService"></param>
    /// <param name="alertService"></param>
    public PaymentSchemePageViewModel(INavigationService navigationService, ILoadingService loadingService, IAlertService alertService, IUserSessionUseCases userSessionUseCases) : base(navigationService, alertService, loadingService)
    {
        _userSessionUseCases = userSessionUseCases;
        apiManager = DependencyService.Get<IApiManager>();
        InitializeErrorAlert();
    }
    #endregion

    /// <summary>
    /// Maps the FromView name to a title, an icon glyph and a branch. An unmatched name changes
    /// none of them, so _branch keeps its earlier value, 0 on first use.
    /// </summary>
    void SetHeader(string navigateFrom)
    {
        switch (navigateFrom)
        {
            case "JewelsView":
                ArticleTitle = AppResources.JewelsTitle;
                ArticleIcon = "\uE955";
                _branch = (int)PawnShopBranch.Jewels;
                break;

            case "CoinsView":
                ArticleTitle = AppResources.CoinsTitle;
                ArticleIcon = "\uE937";
                _branch = (int)PawnShopBranch.Coins;
                break;

            case "WatchesView":
                ArticleTitle = AppResources.WatchesTitle;
                ArticleIcon = "\uE98C";
                _branch = (int)PawnShopBranch.Clockwatches;
                break;

            case "CarsView":
                ArticleTitle = AppResources.CarsTitle;
                ArticleIcon = "\uE916";
                _branch = (int)PawnShopBranch.MotorVehicles;
                break;
        }
    }

    public override void OnNavigatedTo()
    {
        base.OnNavigatedTo();

        // A filled list means the offers were already loaded, so returning to the page does not
        // request and append them again.
        if (Items.Count > 0) return;

        // The popup calls run on the UI thread; AppraisalConsult moves its network work to a pool
        // thread itself.
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            await MopupService.Instance.PushAsync(new LoadingPopup());
            await AppraisalConsult();
            // Items are added through callbacks posted to the main thread, so some may not exist
            // yet here; those callbacks also set SelectedScheme while it is null.
            SelectedScheme = Items.FirstOrDefault();

            // AppraisalConsult catches its own exceptions, so the popup is removed after a failed
            // load as well.
            await MopupService.Instance.PopAsync();
        });
    }

    public override void OnApplyFirstParameters(IParameters parameters)
    {
        base.OnApplyFirstParameters(parameters);

        var baseParameter = (BaseParameter)parameters;

        Header = (string)baseParameter.Parameters["Header"];
        SubHeader = (string)baseParameter.Parameters["SubHeader"];
        _material = (string)baseParameter.Parameters["MaterialDescription"];
        _caratage = (string)baseParameter.Parameters["CaratageDescription"];
        _condition = (string)baseParameter.Parameters["ConditionAbbreviation"];
        _subBranch = (int)baseParameter.Parameters["SubBranch"];
        // Cost is parsed from its text, so both a boxed number and a numeric string work;
        // decimal.Parse follows the current culture and throws on text it cannot read.
        _cost = decimal.Parse(baseParameter.Parameters["Cost"].ToString() ?? "0");
        _familyId = (int)baseParameter.Parameters["FamilyId"];
        _typeId = (int)baseParameter.Parameters["TypeId"];
        // Unlike Cost, weight and quantity fall back to 0 when the text is null or not a number,
        // because TryParse then writes the default.
        decimal.TryParse((string)baseParameter.Parameters["Weight"], out _weight);
        int.TryParse((string)baseParameter.Parameters["Quantity"], out _quantity);

        // Runs last so that the branch it sets is in place before OnNavigatedTo builds any
        // request.
        SetHeader((string)baseParameter.Parameters["FromView"]);
    }

    /// <summary>
    /// Clears every flag first, so toggling the matching item always sets it to true. A null value,
    /// or an Id not in the list, leaves every item unselected.
    /// </summary>
    partial void OnSelectedSchemeChanged(Item value)
    {
        foreach (var item in Items)
        {
            if (item.IsSelected)
            {
                item.IsSelected = false;
            }
        }

        // Matched by Id rather than by reference, so the first item with that Id is the one
        // flagged.
        var selectedItem = Items.FirstOrDefault(item => item.Id == value?.Id);
        if (selectedItem != null)
        {
            selectedItem.IsSelected = !selectedItem.IsSelected;
        }
    }

    private async Task AppraisalConsult()
    {
        // Runs the network calls off the UI thread; changes to the bound Items are posted back
        // with BeginInvokeOnMainThread.
        await Task.Run(async () =>
        {
            try
            {
                // Flag given to new items; it is cleared after the first contract type whose
                // offers response has a list, so batches from later types are added unselected.
                var isSelected = true;

                // Refrendo is queried before Empenio, which fixes the order of Items and which
                // batch gets the selected flag.
                List<Domain.Enums.Simulator.ContractType> contractTypes = new()
                {
                    Refrendo,
                    Empenio
                };

                var index = 0;
                foreach (var contractType in contractTypes)
                {
                    // The first request values the article at the cost taken from the navigation
                    // parameters.
                    var appraisalRequest = await CreateAppraisalRequest(contractType.ToString(), _cost);
                    var (appraisalResponse, error) = await apiManager.GetAvaluos(appraisalRequest);
                    // A failed valuation shows an alert and skips only this contract type; the
                    // next one is still queried.
                    if (error != null)
                    {
                        HandleAlertError(AppResources.LoadingErrorCatalog);
                        continue;
                    }

                    // Without current values, no offers are requested and no alert is shown for
                    // this type.
                    if (appraisalResponse.CurrentValues != null)
                    {
                        // Offer amount: AuthorizedLoan.Value when AuthorizedLoan exists (0 if its
                        // Value is null), otherwise ReferenceValue.Value, otherwise 0. For
                        // example, no authorized loan and a reference value of 2000 requests
                        // offers for 2000.
                        var appraisalRequestOffers =
                           await CreateAppraisalRequest(contractType.ToString(),
                           appraisalResponse.CurrentValues.AuthorizedLoan == null ? appraisalResponse.CurrentValues.ReferenceValue?.Value ?? 0 : appraisalResponse.CurrentValues.AuthorizedLoan.Value ?? 0);

                        var (offersResponse, offersError) = await apiManager.GetOfertas(appraisalRequestOffers);

                        if (offersError != null)
                        {
                            HandleAlertError(AppResources.LoadingErrorCatalog);
                            continue;
                        }

                        if (offersResponse != null && offersResponse.Offers != null)
                        {
                            try
                            {
                                foreach (var offer in offersResponse.Offers)
                                {
                                    // Offers without a base offer are skipped and use up no Id.
                                    if (offer.OfferRecommendation?.BaseOffer != null)
                                    {
                                        MainThread.BeginInvokeOnMainThread(() =>
                                        {
                                            // Each "{}" in the localized templates is replaced
                                            // with the term length or the endorsement count.
                                            Items.Add(new Item
                                            {
                                                Description1 = AppResources.PaymentSchemeMonthsToPayTitle.Replace("{}", offer.OfferRecommendation.BaseOffer.PerformanceTerm.ToString()) ?? "",
                                                Description2 = AppResources.PaymentSchemeEndorsementTitle.Replace("{}", offer.OfferRecommendation.BaseOffer.EndorsementsNumber.ToString()) ?? "",
                                                Description3 = $" {AppResources.PaymentSchemeExtendTermTitle}",
                                                Price1 = offer.OfferRecommendation.BaseOffer.LoanAmount?.BaseAmount ?? 0,
                                                Price2 = offer.OfferRecommendation.BaseOffer.TotalPay,
                                                Price3 = offer.OfferRecommendation.BaseOffer.MonthlyInterest,
                                                Name = offer.OfferRecommendation.BaseOffer.ProductType,
                                                IsSelected = isSelected,
                                                Id = index
                                            });
                                            index++;

                                            // Selects the first entry as soon as one exists, if
                                            // nothing is selected yet.
                                            if (SelectedScheme == null)
                                            {
                                                SelectedScheme = Items.FirstOrDefault();
                                            }
                                        });
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                LogReporter.Report(ex);
                                HandleAlertError(AppResources.LoadingErrorCatalog);
                            }

                            // Cleared after this batch whether or not any offer was added.
                            isSelected = false;
                        }
                        else
                        {
                            // A response without an offer list shows the generic message instead
                            // of the catalog error.
                            HandleAlertError(AppResources.GenericAlertMessage);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Anything thrown outside the inner offer loop ends the whole load, so the
                // remaining contract types are not queried.
                LogReporter.Report(ex);
                HandleAlertError(ex.Message);
            }
        });
    }

    /// <summary>
    /// Builds the request sent to both GetAvaluos and GetOfertas; the two calls for one contract
    /// type differ only in appraisalValue.
    /// </summary>
    private async Task<AvaluoRequest> CreateAppraisalRequest(string contractType, decimal appraisalValue)
    {
        var request = new AvaluoRequest();
        // The session user is fetched again on every call, which is twice per contract type.
        var user = await _userSessionUseCases.GetCompleteUserInfo();

        // Client id and ratings are sent only when the user has an email; otherwise id 0 and zero
        // ratings are sent.
        if (!string.IsNullOrEmpty(user.ContactInfo.Email))
        {
            request.InformacionCliente = new Informacioncliente
            {
                IdCliente = user.MembershipInfo.IdClient,
                Calificacion = new Calificacion
                {
                    Aforo = user.MembershipInfo.MidasRating,
                    SobreAforo = user.MembershipInfo.OverCapacity
                }
            };
        }
        else
        {
            request.InformacionCliente = new Informacioncliente
            {
                IdCliente = 0,
                Calificacion = new Calificacion
                {
                    Aforo = new decimal(),
                    SobreAforo = new decimal()
                },
            };
        }

        // Common block: GuidBien carries the branch number, the channel is fixed, and one good is
        // declared.
        request.Bien = new Bien
        {
            GuidBien = _branch,
            Categorias = new Categorias
            {
                Canal = new Canal
                {
                    NombreCanal = "Sucursal",
                    GuidCanal = "0"
                }
            },
            CantidadBienes = 1
        };

        // At most one branch-specific block is filled; MotorVehicles and any unmatched branch send
        // only the common part.
        switch (_branch)
        {
            case (int)PawnShopBranch.Jewels:
                request.Bien.Alhajas = new Alajas
                {
                    Metal = _material,
                    Gramaje = _weight,
                    Kilataje = _caratage,
                    Rango = _condition,
                    Detalle = new Detalle
                    {
                        MontoAvaluo = appraisalValue,
                        TipoContrato = contractType
                    }
                };
                break;
            case (int)PawnShopBranch.Coins:
                request.Bien.Monedas = new Monedas
                {
                    Rango = _familyId,
                    Tipo = _typeId,
                    CantidadMonedas = _quantity,
                    Gramaje = _weight,
                    Detalle = new Detalle
                    {
                        MontoAvaluo = appraisalValue,
                        TipoContrato = contractType
                    }
                };
                break;
            case (int)PawnShopBranch.Clockwatches:
                // Sub-branch 56 sends the caratage and weight from the parameters; other watch
                // sub-branches send an empty caratage and a weight of 1.
                if (_subBranch == 56)
                {
                    request.Bien.Relojes = new RelojesRequest
                    {
                        Subramo = _subBranch,
                        Kilataje = _caratage,
                        Gramaje = _weight,
                        Avaluo = appraisalValue,
                        Detalle = new Detalle
                        {
                            MontoAvaluo = appraisalValue,
                            TipoContrato = contractType
                        }
                    };
                }
                else
                {
                    request.Bien.Relojes = new RelojesRequest
                    {
                        Subramo = _subBranch,
                        Kilataje = string.Empty,
                        Gramaje = decimal.One,
                        Avaluo = appraisalValue,
                        Detalle = new Detalle
                        {
                            MontoAvaluo = appraisalValue,
                            TipoContrato = contractType
                        }
                    };
                }
                break;
            case (int)PawnShopBranch.MotorVehicles:
                break;
        }
        return request;
    }
}
