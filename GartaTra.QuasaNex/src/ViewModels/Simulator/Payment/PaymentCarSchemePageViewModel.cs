/*
 * Loads loan offers for a car appraisal and shows them as cards, split by loan type.
 * OnApplyParameters supplies the header texts, sale price and origin view; the origin view sets
 * the branch used in requests. On navigation, AppraisalConsult asks the appraisal endpoint and
 * then the offers endpoint once per contract type, filling a master list. LimpiarCards rebuilds
 * the bound card list from that master list, filtered by the selected loan-type index. Moving the
 * card position changes the selected loan. Once the master list holds any loan, later navigations
 * skip the reload.
 */
namespace GartaTra.QuasaNex.ViewModels.Simulator.Payment;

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
using System.Collections.ObjectModel;
public partial class PaymentCarSchemePageViewModel : BasePageViewModel, IPaymentCarSchemePageViewModel
{
    private readonly IApiManager apiManager;
    private readonly IUserSessionUseCases _userSessionUseCases;

    /// <summary>
    /// Sent as GuidBien in every appraisal request. Only SetHeader assigns it, so it stays 0 unless
    /// the origin view is "CarsView".
    /// </summary>
    private int _branch;
    private decimal _salePrice;
    /// <summary>
    /// Holds offers for both contract types. Loans is rebuilt from it by filtering on LoanType and
    /// is never filled any other way.
    /// </summary>
    private readonly List<Loan> _loansBase = [];

    [ObservableProperty]
    private UserInformation? _currentClient;
    [ObservableProperty]
    private string? _header;
    [ObservableProperty]
    private string? _subHeader;
    [ObservableProperty]
    private string? _articleTitle;
    [ObservableProperty]
    private string? _articleIcon;
    [ObservableProperty]
    private decimal _interesRate;
    [ObservableProperty]
    private Loan? _selectedLoan = new();
    [ObservableProperty]
    private ObservableCollection<Loan> _loans = [];
    [ObservableProperty]
    private int _currentPositionIndex;
    [ObservableProperty]
    private int _selectedLoanTypeIndex;
    [ObservableProperty]
    private bool _showFirstDescription;

    public PaymentCarSchemePageViewModel(
        INavigationService navigationService,
        IAlertService alertService,
        ILoadingService loadingService,
        IUserSessionUseCases userSessionUseCases) : base(navigationService, alertService, loadingService)
    {
        apiManager = DependencyService.Get<IApiManager>();
        _userSessionUseCases = userSessionUseCases;
    }

    public override void OnNavigatedTo()
    {
        base.OnNavigatedTo();
        // Keeps the existing cards and selection when the page is shown again. If an earlier load
        // produced no loans, the load runs again.
        if (_loansBase.Count > 0)
        {
            return;
        }

        // The loading popup stays up until the offers are fetched and the cards are built, then it
        // is removed.
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            await Mopups.Services.MopupService.Instance.PushAsync(new LoadingPopup());
            await AppraisalConsult();
            await LimpiarCards();
            SelectedLoan = Loans.FirstOrDefault();
            await Mopups.Services.MopupService.Instance.PopAsync();
        });
    }

    public override void OnApplyParameters(IParameters parameters)
    {
        base.OnApplyParameters(parameters);
        // The parameters must be a BaseParameter, and each value must have the type it is cast to,
        // or these casts throw.
        var parameter = (BaseParameter)parameters;
        Header = (string)parameter.Parameters["Header"];
        SubHeader = (string)parameter.Parameters["SubHeader"];
        _salePrice = (decimal)parameter.Parameters["Price"];
        SetHeader((string)parameter.Parameters["FromView"]);
    }

    private async Task AppraisalConsult()
    {
        // The network calls run off the UI thread. Card building is then sent back to the main
        // thread by LimpiarCards.
        await Task.Run(async () =>
         {
             try
             {
                 // Loan captation is processed before credit. idLoan restarts at 0 for each type,
                 // so LoanId is unique only within one loan type.
                 var contratos = new List<ContractType>() { ContractType.LoanCaptation, ContractType.Credit };

                 foreach (var contractType in contratos)
                 {
                     int idLoan = 0;
                     // The first call appraises the sale price on the "Sucursal" channel.
                     var request = await CreateAppraisalRequest(contractType.ToString(), _salePrice, "Sucursal");
                     // An error shows an alert and moves on to the next contract type. A null
                     // appraisal with no error is skipped without an alert.
                     var (appraisal, appraisalError) = await apiManager.GetAvaluos(request);
                     if (appraisalError != null)
                     {
                         HandleAlertError(AppResources.LoadingErrorCatalog);
                         continue;
                     }

                     if (appraisal is null)
                     {
                         continue;
                     }

                     // The offers request uses the authorized loan if present, otherwise the
                     // reference value, otherwise 0. For example, with no authorized loan and a
                     // reference value of 8000, the offers are requested for 8000 on the "Web"
                     // channel.
                     var offersRequest = await CreateAppraisalRequest(contractType.ToString(), (appraisal.CurrentValues?.AuthorizedLoan is not null ? appraisal.CurrentValues.AuthorizedLoan.Value : appraisal.CurrentValues?.ReferenceValue?.Value) ?? 0, "Web");
                     var (offersResponse, offersError) = await apiManager.GetOfertas(offersRequest);
                     if (offersError != null)
                     {
                         HandleAlertError(AppResources.LoadingErrorCatalog);
                         continue;
                     }

                     if (offersResponse is not null && offersResponse.Offers is not null)
                     {
                         // Credit keeps offers 0–4. Captation drops the first offer and keeps
                         // offers 1–11. A shorter list just yields fewer loans.
                         var offers = offersResponse.Offers
                             .Skip(contractType == ContractType.Credit ? 0 : 1)
                             .Take(contractType == ContractType.Credit ? 5 : 11)
                             ;
                         foreach (var offer in offers)
                         {
                             if (offer.OfferRecommendation?.BaseOffer is null)
                             {
                                 continue;
                             }

                             // Each added offer overwrites this value, so the last offer added
                             // sets the final rate.
                             InteresRate = offer.OfferRecommendation.BaseOffer.InterestRate;
                             // Worked example: TotalPay 12000 and BaseAmount 10000 give
                             // TotalInterestBank 2000 and LoanPercent (int)(1000000/12000) = 83,
                             // with the fraction truncated.
                             _loansBase.Add(new Loan
                             {
                                 Description = $"{offer.OfferRecommendation.BaseOffer.PerformanceTerm} meses para pagar tu préstamo.",
                                 PaymentTotal = offer.OfferRecommendation.BaseOffer.TotalPay,
                                 Name = $"{offer.OfferRecommendation.BaseOffer.PerformanceTerm} meses",
                                 TotalInterestBank = offer.OfferRecommendation.BaseOffer.TotalPay - (offer.OfferRecommendation.BaseOffer.LoanAmount?.BaseAmount ?? 0),
                                 LoanQuantity = offer.OfferRecommendation.BaseOffer.LoanAmount?.BaseAmount ?? 0,
                                 LoanPercent = (int)((offer.OfferRecommendation.BaseOffer.LoanAmount?.BaseAmount ?? 0) * 100 / offer.OfferRecommendation.BaseOffer.TotalPay),
                                 LoanType = contractType == ContractType.Credit ? LoanType.CreditSale : LoanType.LoanCaptation,
                                 LoanId = idLoan
                             });
                             idLoan++;
                         }

                         continue;
                     }

                     // Reached when the offers call returns no error but has no response or no
                     // offer list.
                     HandleAlertError(AppResources.GenericAlertMessage);
                 }
             }
             catch (Exception error)
             {
                 // Loans added before the exception stay in the master list. Contract types not
                 // yet reached are not requested.
                 LogReporter.Report(error);	
                 HandleAlertError(AppResources.GenericAlertMessage);
             }
         });
    }

    /// <summary>
    /// Builds the request for both calls. The user info is fetched again on each call.
    /// </summary>
    private async Task<AvaluoRequest> CreateAppraisalRequest(string TipoContrato, decimal ValorAvaluo, string Canal)
    {

        var request = new AvaluoRequest();

        var User = await _userSessionUseCases.GetCompleteUserInfo();

        // A user with an email is sent with their membership id and ratings. Otherwise the client
        // id and both ratings are sent as 0.
        if (!string.IsNullOrEmpty(User.ContactInfo.Email))
        {
            request.InformacionCliente = new Legacy.Services.Models.Informacioncliente
            {
                IdCliente = User.MembershipInfo.IdClient,
                Calificacion = new Legacy.Services.Models.Calificacion
                {
                    Aforo = User.MembershipInfo.MidasRating,
                    SobreAforo = User.MembershipInfo.OverCapacity
                }
            };
        }
        else
        {
            request.InformacionCliente = new Legacy.Services.Models.Informacioncliente
            {
                IdCliente = 0,
                Calificacion = new Legacy.Services.Models.Calificacion
                {
                    Aforo = 0,
                    SobreAforo = 0
                }
            };
        }

        // Describes a single car. The given amount goes into both Avaluo and MontoAvaluo, with the
        // contract type and channel name as passed in.
        request.Bien = new Legacy.Services.Models.Bien
        {
            GuidBien = _branch,

            Categorias = new Legacy.Services.Models.Categorias
            {

                Canal = new Legacy.Services.Models.Canal
                {

                    NombreCanal = Canal,
                    GuidCanal = "0"
                }
            },
            CantidadBienes = 1,
            Autos = new Legacy.Services.Models.Autos
            {
                Avaluo = ValorAvaluo,
                Detalle = new Legacy.Services.Models.DetalleAuto
                {
                    MontoAvaluo = ValorAvaluo,
                    TipoContrato = TipoContrato,
                    MesesDesempenio = 0

                }
            }
        };
        return request;
    }
    private void SetHeader(string navigateFrom)
    {
        // Any other origin leaves the title, icon and branch unchanged.
        if (navigateFrom == "CarsView")
        {
            ArticleTitle = AppResources.CarsTitle;
            ArticleIcon = "\ue916";
            _branch = (int)PawnShopBranch.MotorVehicles;
        }
    }

    private async Task LimpiarCards()
    {
        // Loans and the selection are bound to the UI, so they are changed on the main thread.
        await MainThread.InvokeOnMainThreadAsync(() =>
        {
            Loans.Clear();
            CurrentPositionIndex = 0;
            // The first description is shown only for index 0, the loan captation tab.
            ShowFirstDescription = SelectedLoanTypeIndex == 0;

            // Clearing the selection first means no loan of the other type stays selected while
            // the list is refilled.
            SelectedLoan = null;
            // Index 0 selects loan captation; any other index selects credit sale.
            var loanType = SelectedLoanTypeIndex == 0 ? LoanType.LoanCaptation : LoanType.CreditSale;
            var loans = _loansBase.Where(l => l.LoanType == loanType);
            foreach (var loan in loans)
            {
                Loans.Add(loan);
            }

            SelectedLoan = Loans.FirstOrDefault();
        });
    }

    /// <summary>
    /// Keeps SelectedLoan matching the visible card. An index equal to or above Count is ignored,
    /// and the previous selection stays.
    /// </summary>
    partial void OnCurrentPositionIndexChanged(int value)
    {
        if (Loans.Any() && value < Loans.Count)
        {
            SelectedLoan = Loans.ElementAt(value);
        }
    }

    /// <summary>
    /// This runs only after offers are loaded; before that, the first load builds the cards from
    /// the current index. The rebuild is started without being awaited.
    /// </summary>
    partial void OnSelectedLoanTypeIndexChanged(int value)
    {
        if (_loansBase.Any())
        {
            Task.Run(() => LimpiarCards());
        }
    }
}
