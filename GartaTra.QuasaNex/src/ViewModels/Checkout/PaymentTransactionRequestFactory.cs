/*
 * Create first gathers everything it needs: the user's full profile, the Bayonet fingerprint
 * (waited on for a limited time), a snapshot of the cart's items and the device session id. It
 * then builds the request in one expression. The cart total is used for both the OpenPay charge
 * and the Bayonet amount. Each cart item pairs a pawn with its operation and becomes both a
 * Bayonet line and a payment line. The caller supplies the card source, the holder name and the
 * bin, which the saved-card flow passes as null.
 */
using System.Globalization;
using GartaTra.Domain.Interfaces.DependencyServices.Firebase;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Legacy.Enums;
using GartaTra.Legacy.Models.GartaTraFase2;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.Legacy.Services.Models;
using GartaTra.Legacy.UseCases.Contracts;

namespace GartaTra.QuasaNex.ViewModels.Checkout;

/// <summary>
/// Builds the card payment of the cart: one charge of the cart's total to the customer's OpenPay
/// card, the anti-fraud (Bayonet) data and the cart's pawns with their operations.
/// </summary>
internal static class PaymentTransactionRequestFactory
{
    /// <summary>
    /// The bank's 3-D Secure page returns here; AntiFraudValidationPageViewModel watches for it.
    /// </summary>
    private const string RedirectUrl = "https://portal.example/";

    /// <summary>
    /// The device's Bayonet token, read from the page's web view; without an answer in a few
    /// seconds the payment goes on without it.
    /// </summary>
    private static async Task<string> GetFingerprint(Func<Task<string>> getBayonetFingerprint)
    {
        // Any failure is reported to Firebase crash reporting, when that service is registered,
        // and yields null. This includes the TimeoutException that WaitAsync throws after 5
        // seconds.
        try
        {
            // When the page has not set the delegate, there is no wait at all and no token.
            return getBayonetFingerprint is null ? null : await getBayonetFingerprint().WaitAsync(TimeSpan.FromSeconds(5));
        }
        catch (Exception exception)
        {
            DependencyService.Get<IFirebaseCrashReporting>()?.Report(exception);
            return null;
        }
    }

    /// <summary>
    /// source is the saved card's OpenPay id or a new card's token; cardBin is only known for a
    /// new card.
    /// </summary>
    public static async Task<ExecutePaymentTransactionRequest> Create(IUserSessionUseCases userSessionUseCases, string idCustomer,
        string source, CardDetailGartaTraFase2 card, string cardHolderName, string cardBin, Func<Task<string>> getBayonetFingerprint)
    {
        // The cart and the card use cases come from DependencyService, not from the caller.
        var shoppingCar = DependencyService.Get<IShoppingCar>();
        var paymentCardUseCases = DependencyService.Get<IPaymentCardUseCases>();
        // The profile fills both the OpenPay charge customer and the Bayonet consumer fields.
        var profile = await userSessionUseCases.GetCompleteUserInfo();
        var fingerprint = await GetFingerprint(getBayonetFingerprint);
        // Snapshot of the cart, so the transaction type, the description and both pawn lists are
        // built from the same items.
        var items = shoppingCar.ShopList.ToList();
        // A numeric IdClient is used as is; anything else gives 0. For example, "4521" gives 4521
        // and an empty string gives 0.
        var idClient = int.TryParse(profile.IdClient, out var id) ? id : 0;

        // The transaction type is the first item's operation TypeId, or the enum default for an
        // empty cart. The description joins the folios, so folios A1 and B2 give "Pago de boletas
        // A1, B2". Bayonet prices use the invariant culture, so 1250.5 is sent as "1250.5", not
        // "1250,5".
        return new ExecutePaymentTransactionRequest
        {
            Cliente = new ClientePayments { IdCliente = idClient },
            SelectedCard = card,
            PaymentTransactionType = items.Select(item => (PaymentTransaction)item.Item2.TypeId).FirstOrDefault(),
            Transaccion = new TransactionPayment
            {
                Origen = "APP",
                Cargo = new CargoPayments
                {
                    Token = source,
                    MetodoPago = "card",
                    Monto = shoppingCar.Total,
                    TipoMoneda = "MXN",
                    Descripcion = "Pago de boletas " + string.Join(", ", items.Select(item => item.Item1.Folio)),
                    IdSesionDispositivo = await paymentCardUseCases.GetDeviceSessionId(),
                    UrlRedireccionamiento = RedirectUrl,
                    Cliente = new CargoClientePayments
                    {
                        IdOpenpay = idCustomer,
                        Nombre = profile.FirstName,
                        Apellidos = profile.LastNames,
                        Correo = profile.Email
                    }
                },
                Bayonet = new BayonetPayments
                {
                    ApiKey = "YOUR_BAYONET_API_KEY",
                    Email = profile.Email,
                    ConsumerName = profile.Username,
                    ConsumerInternalId = idClient,
                    CardholderName = cardHolderName,
                    Telephone = profile.CellPhone,
                    CardBin = cardBin,
                    CardLast4 = card?.Digits,
                    TransactionAmount = shoppingCar.Total,
                    CurrencyCode = "MXN",
                    BayonetFingerprintToken = fingerprint,
                    PaymentMethod = "card",
                    PaymentGateway = "openpay",
                    Channel = "mobile_app",
                    Partida = items.Select(item => new PartidaBayonet
                    {
                        Id = item.Item1.Folio,
                        Name = item.Item1.Description,
                        Price = item.Item2.Amount.ToString(CultureInfo.InvariantCulture),
                        Category = item.Item2.Type
                    }).ToArray()
                },
                Partidas =
                [
                    new PartidasPayments
                    {
                        // All pawns go into a single PartidasPayments entry. A branch office that
                        // isn't numeric is sent as 0.
                        Partida = items.Select(item => new PartidaPayments
                        {
                            Prenda = new PrendaPayments
                            {
                                Folio = item.Item1.Folio,
                                Descripcion = item.Item1.Description,
                                TipoContrato = item.Item1.ContractType,
                                Sucursal = int.TryParse(item.Item1.BranchOffice, out var branch) ? branch : 0
                            },
                            Operacion = new OperacionPayments
                            {
                                IdOperacion = item.Item2.TypeId,
                                TipoOperacion = item.Item2.Type,
                                Monto = item.Item2.Amount,
                                NombreOperacion = item.Item2.Name
                            }
                        }).ToArray()
                    }
                ]
            }
        };
    }
}
