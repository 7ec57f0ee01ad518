/*
 * Issues an OXXO cash payment reference for the shopping cart's contents and shows it with its
 * lines and total. On the first appearance, GenerateReference copies the cart and builds a request
 * from the complete user profile, with one partida per cart item. On success it keeps the answer,
 * fills the bound lines and clears the cart, the checkout and the loaded pawns. DownloadRefOxxoPdf
 * then sends the kept reference, client data and shown lines to get a PDF, which the Android data
 * viewer opens.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Enums.Pawns;
using GartaTra.Domain.Extensions;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels.Checkout;
using GartaTra.Legacy.Enums;
using GartaTra.Legacy.Models.Oxxo;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.QuasaNex.Helpers;
using GartaTra.QuasaNex.Platforms.Android.DependencyServices;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.QuasaNex.Services;

namespace GartaTra.QuasaNex.ViewModels.Checkout;

/// <summary>
/// Cash payment at OXXO: a payment reference is generated for the cart's pawns and shown with its
/// barcode; its PDF can be downloaded. The cart is emptied once the reference exists.
/// </summary>
public partial class OxxoPaymentReferencePageViewModel : BasePageViewModel, IOxxoPaymentReferencePageViewModel
{
    private readonly IUserSessionUseCases _userSessionUseCases;
    private readonly ICheckoutService _checkoutService;
    private ReferenciaOxxoResponse _reference;
    /// <summary>
    /// _clientName and _noCredential are kept from the profile for the PDF request.
    /// </summary>
    private string _clientName;
    private string _noCredential;

    [ObservableProperty] private string _referenceNumber = string.Empty;
    [ObservableProperty] private decimal _amount;
    [ObservableProperty] private string _email = string.Empty;
    /// <summary>
    /// The reference's lines, as shown on the page and as sent for the PDF; the last one is flagged
    /// IsLast.
    /// </summary>
    [ObservableProperty] private List<PawnPaymentOxxo> _pawnsPaymentOxxo = [];

    public override string ScreenName => "REFERENCIA_OXXO";

    public OxxoPaymentReferencePageViewModel(IUserSessionUseCases userSessionUseCases,
        ICheckoutService checkoutService,
        IAlertService alertService,
        ILoadingService loadingService,
        INavigationService navigationService) : base(alertService, loadingService, navigationService)
    {
        _userSessionUseCases = userSessionUseCases;
        _checkoutService = checkoutService;
    }

    public override void OnNavigatedTo()
    {
        // The page is left only through its button, so the reference is generated once.
        if (_reference is null)
            GenerateReference();
    }

    /// <summary>
    /// Runs as the page opens, while the payment method page's loading popup (one instance, shared)
    /// is still up, so it shows none of its own.
    /// </summary>
    private Task GenerateReference() => ExecuteTaskSafely(async () =>
    {
        var shoppingCar = DependencyService.Get<IShoppingCar>();
        // A copy, because the cart is cleaned at the end and the shown lines are built from these
        // items afterwards.
        var items = shoppingCar.ShopList.ToList();
        // An empty cart ends the task with no reference and no alert, so the next appearance tries
        // again.
        if (items.Count == 0)
            return;

        var profile = await _userSessionUseCases.GetCompleteUserInfo();
        _clientName = profile.Username;
        _noCredential = profile.NoCredential;
        Email = profile.Email;

        // Each cart item pairs a pawn (Item1) with its operation (Item2), and the minimum, maximum
        // and top amounts all carry the operation's amount. A branch office that is not a number,
        // e.g. "12A", is sent as 0.
        var (reference, error) = await DependencyService.Get<IApiManager>().GenerarReferenciaOxxo(new ReferenciaOxxoRequest
        {
            Cliente = new Cliente
            {
                IdCliente = profile.IdClient,
                NombreCliente = profile.Username,
                TarjetaMonte = profile.NoCredential,
                SaldoPendiente = shoppingCar.Total,
                FechaUltimaTrasaccion = DateTime.Now
            },
            Partidas = items.Select(item => new Partida
            {
                IdPartida = item.Item1.Folio,
                Operacion = item.Item2.Type,
                Concepto = item.Item1.Description,
                NumeroSucursalPartida = int.TryParse(item.Item1.BranchOffice, out var branch) ? branch : 0,
                ImporteMinimo = item.Item2.Amount,
                ImporteMaximo = item.Item2.Amount,
                ImporteTope = item.Item2.Amount,
                OperacionesDisponibles = AvailableOperation((PaymentTransaction)item.Item2.TypeId, item.Item2.Amount),
                Contrato = new Contrato { Codigo = item.Item1.Contract, Descripcion = item.Item1.ContractType }
            }).ToArray()
        });

        // Success is judged only by a non-empty reference; anything else shows an alert and leaves
        // the cart as it was.
        if (string.IsNullOrEmpty(reference?.Referencia))
        {
            HandleAlertError(error?.Descripcion ?? AppResources.GenericAlertMessage);
            return;
        }

        _reference = reference;
        ReferenceNumber = reference.Referencia;
        // Each line and the total are what the reference was issued for, its lines in the cart's order.
        PawnsPaymentOxxo = items.Select((item, index) => new PawnPaymentOxxo
        {
            Folio = item.Item1.Folio,
            Description = item.Item1.Description,
            Operation = item.Item2.Name,
            Amount = reference.Partidas[index].ImporteMinimo,
            IsLast = index == items.Count - 1
        }).ToList();
        // E.g. lines of 150.00 and 250.50 give an Amount of 400.50.
        Amount = PawnsPaymentOxxo.Sum(pawn => pawn.Amount);

        Preferences.Set("NewPaymentIntent", true);
        // Reached only after a reference was issued, so a failure above keeps the cart intact.
        shoppingCar.CleanCart();
        _checkoutService.CleanCheckout();
        _userSessionUseCases.CleanLoadedPawns();
    }, true, false);

    /// <summary>
    /// The operation paid, in the field OXXO's reference keeps it under. OXXO keeps no field for an
    /// abono: its amount is the partida's importe.
    /// </summary>
    private static Operacionesdisponibles AvailableOperation(PaymentTransaction operation, decimal amount)
    {
        // The operation goes in with its enum value as id, its amount, and MXN as the currency.
        var paid = new Operacion { IdOperacion = (int)operation, Monto = amount, TipoMoneda = "MXN" };
        // E.g. Discharge fills only CobroDesempenio; an operation not listed gets an empty
        // Operacionesdisponibles.
        return operation switch
        {
            PaymentTransaction.Endorsment => new Operacionesdisponibles { CobroRefrendo = paid },
            PaymentTransaction.EndorsmentExtemporaneous => new Operacionesdisponibles { CobroRefrendoExtemporaneo = paid },
            PaymentTransaction.Discharge => new Operacionesdisponibles { CobroDesempenio = paid },
            _ => new Operacionesdisponibles()
        };
    }

    [RelayCommand]
    private Task DownloadRefOxxoPdf() => ExecuteTaskSafely(async () =>
    {
        // Before a reference exists, the command does nothing.
        if (_reference is null)
            return;

        // Lines and total come from what the page shows, so the PDF matches the screen; the date
        // is the reference's creation date as yyyy-MM-dd.
        var (pdf, error) = await DependencyService.Get<IApiManager>().GenerarPdfReferenciaOxxo(new PdfOxxoRequest
        {
            FechaCreacion = _reference.FechaCreacion.ToString("yyyy-MM-dd"),
            TarjetaMonte = _noCredential,
            NombreCliente = _clientName,
            Referencia = ReferenceNumber,
            Partidas = PawnsPaymentOxxo.Select(pawn => new PartidaPdf
            {
                IdPartida = pawn.Folio,
                TipoOperacion = pawn.Operation,
                MontoOperacion = pawn.Amount
            }).ToArray(),
            TotalAPagar = Amount
        });

        if (string.IsNullOrEmpty(pdf?.PdfBase64))
        {
            HandleAlertError(error?.Descripcion ?? AppResources.GenericAlertMessage);
            return;
        }

        // The file is named "ReferenciaOxxo_" followed by the reference number.
        await DependencyService.Get<DataViewerAndroid>().ShowPdf($"ReferenciaOxxo_{ReferenceNumber}", pdf.PdfBase64);
    });

    /// <summary>
    /// An absolute route to the pawns tab, filtered on the Valid type's description.
    /// </summary>
    [RelayCommand]
    private Task GoBackToPawns() => MainThread.InvokeOnMainThreadAsync(() =>
        Shell.Current.GoToAsync("///Main/PawnsTab/" + TypeFilters.Valid.GetDescription()));
}
