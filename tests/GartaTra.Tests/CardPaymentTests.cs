/*
 * Covers paying with a card against the server's store and its test routes: a new card that is
 * tokenized, saved and charged, the form's checks, the three-card limit, and a charge that is
 * paid, refused or declined. SignedIn returns a Phone already signed in with the working-hours
 * notice off, which the caller disposes. ToNewCard and PayWithSavedCard reach the payment methods
 * through CheckoutTests.ToPaymentMethods, and PayWithSavedCard calls Answer before tapping Pagar
 * so the server gives the next charge the bank result the test chose.
 */
using System.Text.Json.Nodes;
using GartaTra.StandInServer;
using static GartaTra.Tests.CheckoutTests;

namespace GartaTra.Tests;

public class CardPaymentTests
{
    /// <summary>
    /// The optional callback runs before the app starts, to seed the store.
    /// </summary>
    static Phone SignedIn(Action<Store, string> beforeStart = null)
    {
        var phone = new Phone(beforeStart);
        // Set before sign-in so the working-hours notice does not block the taps that follow.
        Preferences.Default.Set("ShowModalWorkingHours", false);
        phone.SignIn();
        return phone;
    }

    static void ToNewCard(Phone phone)
    {
        ToPaymentMethods(phone, "Pagar Refrendo");
        phone.App.Tap("Pago con tarjeta");
        phone.App.Tap("Agregar tarjeta de débito o crédito");
        phone.App.WaitFor("page NewPaymentMethodPage");
    }

    static void Fill(Phone phone, string number, string month, string year)
    {
        phone.App.Type("Numero de tarjeta (16 digitos)", number);
        phone.App.Type("Nombre del titular", "Laura Méndez");
        phone.App.Type("MM", month);
        phone.App.Type("AA", year);
        phone.App.Type("CVV", "123");
    }

    /// <summary>The bank's answer to the next charge the app makes (the stand-in's test route).</summary>
    static void Answer(Phone phone, string result)
    {
        using var http = new HttpClient { BaseAddress = new Uri(phone.Server.Address()) };
        // Blocks on the post and fails the test if the server's test route does not succeed.
        http.PostAsync($"/test/openpay/next-charge/{result}", null).Result.EnsureSuccessStatusCode();
    }

    /// <summary>Pays the renewal of the first pawn of the pawns tab named.</summary>
    static void PayWithSavedCard(Phone phone, string bankAnswer, string tab = "Activas")
    {
        phone.App.Tap("Empeños");
        phone.App.Tap(tab);
        ToPaymentMethods(phone, "Pagar Refrendo");
        phone.App.Tap("Pago con tarjeta");
        // The saved card ending in 1111 shows once the cards are loaded, so the test waits before
        // tapping it.
        phone.App.WaitFor("Tarjeta. No 1111");
        phone.App.Tap("Tarjeta. No 1111");
        phone.App.Tap("Continuar");
        phone.App.WaitFor("page CvvRequestPage");
        phone.App.Type("CVV", "123");
        // Must come before Pagar, since it sets the answer to the next charge only.
        Answer(phone, bankAnswer);
        phone.App.Tap("Pagar");
    }

    [Fact]
    public void NewCardIsTokenizedSavedAndCharged()
    {
        using var phone = SignedIn();
        ToNewCard(phone);
        Fill(phone, "5555555555554444", "12", "30");
        phone.App.Type("Alias", "Nómina");
        // The terms checkbox first, then the one that saves the card.
        phone.App.Tap("checkManifest");
        phone.App.Tap("checkSave");
        phone.App.Tap("Pagar");
        phone.App.WaitFor("page PaymentResultPage", TimeSpan.FromSeconds(20));
        // The new card is found by its alias; its stored digits are the last four of the number
        // typed, 4444.
        var saved = phone.Store.Fase2Cards.Values.Single(c => c.S("alias") == "Nómina");
        Assert.Equal("4444", saved.S("digitos"));
        var charge = phone.Store.Charges.Values.Single();
        // The charge uses the OpenPay id of the card just saved, for an amount of 135, and the
        // transaction records the charge's id.
        Assert.Equal(saved.S("id_openpay"), charge["card"].S("id"));
        Assert.Equal(135m, charge.D("monto"));
        Assert.Equal(charge.S("id"), phone.Store.Transactions.Values.Single().S("chargeId"));
    }

    /// <summary>Each rule of the form with its message; paying needs the terms, a form with a fault sends
    /// nothing, and a card OpenPay refuses is neither saved nor charged.</summary>
    [Fact]
    public void NewCardFieldsAreCheckedEachWithItsMessage()
    {
        using var phone = SignedIn();
        ToNewCard(phone);
        // No message shows before anything is typed.
        Assert.DoesNotContain("Ingresa los 16 dígitos de la tarjeta.", phone.App.Screen());
        // Each row types one value that breaks one rule and expects its message on the screen at
        // once.
        foreach (var (field, text, message) in new[]
        {
            ("Numero de tarjeta (16 digitos)", "4111", "Ingresa los 16 dígitos de la tarjeta."),
            ("Numero de tarjeta (16 digitos)", "4111a", "Ingresa solo dígitos"),
            ("Nombre del titular", " ", "Ingresa el nombre del titular."),
            ("MM", "13", "Ingresa un mes del 01 al 12."),
        })
        {
            phone.App.Type(field, text);
            Assert.Contains(message, phone.App.Screen());
        }
        // Without the terms ticked, Pagar shows no error dialog: nothing is sent.
        phone.App.Tap("Pagar");
        Assert.DoesNotContain("Ocurrió un error", phone.App.Screen());
        phone.App.Tap("checkManifest");
        phone.App.Tap("Pagar");
        // With the terms ticked, the form's remaining fault comes back in an error and no OpenPay
        // token is made.
        Assert.Contains("Ingresa solo dígitos", phone.App.WaitFor("Ocurrió un error"));
        Assert.Empty(phone.Store.OpenPayTokens);

        // An expiry of 01/20 is in the past, so OpenPay refuses the card; only the seeded card
        // stays saved and no charge exists.
        Fill(phone, "4111111111111111", "01", "20");
        phone.App.Tap("Pagar");
        phone.App.WaitFor("La fecha de expiración de la tarjeta es anterior a la fecha actual.");
        Assert.Single(phone.Store.Fase2Cards);
        Assert.Empty(phone.Store.Charges);
    }

    [Fact]
    public void AtThreeSavedCardsTheAddSectionHides()
    {
        using var phone = SignedIn((store, _) =>
        {
            // Copies the one seeded card under two new ids, giving three saved cards.
            var card = store.Fase2Cards.Values.Single();
            foreach (var id in new[] { "k2", "k3" })
            {
                var copy = (JsonObject)card.DeepClone();
                copy["id_openpay"] = id;
                store.Fase2Cards[id] = copy;
            }
        });
        ToPaymentMethods(phone, "Pagar Refrendo");
        phone.App.Tap("Pago con tarjeta");
        var screen = phone.App.WaitFor("puedes guardar hasta 3 tarjetas");
        Assert.DoesNotContain("Agregar tarjeta de débito o crédito", screen);
    }

    [Fact]
    public void PaidChargeShowsAmountFolioAndReceipt()
    {
        using var phone = SignedIn();
        PayWithSavedCard(phone, "paid", "Por Vencer");
        var screen = phone.App.WaitFor("Pago realizado", TimeSpan.FromSeconds(20));
        // The renewal from Por Vencer costs 290.00 and the screen shows the folio of the single
        // transaction.
        Assert.Contains("290.00", screen);
        Assert.Contains(phone.Store.Transactions.Values.Single().S("idTransaccion"), screen);
        phone.App.Tap("Descargar comprobante");
        Assert.Matches(@"\[phone\] open file .*Recibo_100100021_Refrendo\.pdf", phone.Output.ToString());
        phone.App.Tap("Ver mis empeños");
        // The renewal moves the due date thirty days from today.
        phone.App.WaitFor($"Fecha límite de pago: {DateTime.Today.AddDays(30):dd/MM/yyyy}");
        // The tab it was paid from reads its pawns again too: the renewed pawn, ticked, is gone.
        phone.App.Tap("Por Vencer");
        Assert.DoesNotContain("Boleta #100100021", phone.App.WaitFor("Boleta #100100022"));
    }

    /// <summary>A charge the server refuses returns to the pawns with nothing ticked and nothing left to pay.</summary>
    [Fact]
    public void RefusedChargeLeavesNothingToPay()
    {
        using var phone = SignedIn();
        phone.App.Tap("Empeños");
        phone.App.WaitFor("Boleta #100100001");
        // Redeemed at a branch after the list was read: the server refuses its renewal.
        lock (phone.Store) phone.Store.Pawn("100100001")["liquidada"] = true;
        PayWithSavedCard(phone, "paid");
        phone.App.WaitFor("ya fue desempeñada", TimeSpan.FromSeconds(20));
        phone.App.Tap("Empeños");
        // After the refusal the total is zero, and Ir a pagar stays on the pawns page as there is
        // nothing to pay.
        Assert.Matches(@"Total a pagar\s+label: \$0\.00", phone.App.WaitFor("Boleta #100100002"));
        phone.App.Tap("Ir a pagar");
        Assert.Contains("page PawnsPage", phone.App.Screen());
    }

    [Fact]
    public void DeclinedChargeOffersRetry()
    {
        using var phone = SignedIn();
        // A failed bank answer gives the declined screen, whose retry leads back to the pawns.
        PayWithSavedCard(phone, "failed");
        phone.App.WaitFor("El pago no pudo ser procesado", TimeSpan.FromSeconds(20));
        phone.App.Tap("Reintentar pago");
        phone.App.WaitFor("page PawnsPage");
    }
}
