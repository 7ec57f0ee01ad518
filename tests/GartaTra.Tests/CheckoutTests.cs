using GartaTra.StandInServer;

namespace GartaTra.Tests;

public class CheckoutTests
{
    /// <summary>Ticks an operation of the first pawn, puts it in the cart, and chooses how to pay.</summary>
    internal static void ToPaymentMethods(Phone phone, string operation)
    {
        phone.App.Tap("Empeños");
        phone.App.WaitFor("Pagar Refrendo");
        phone.App.Tap(operation);
        phone.App.Tap("Ir a pagar");
        phone.App.WaitFor("page CheckoutPage");
        phone.App.Tap("Elegir método de pago");
        phone.App.WaitFor("page PaymentMethodPage");
    }

    /// <summary>
    /// The cart paid by an OXXO reference, then a new cart by the saved card.
    /// </summary>
    [Fact]
    public void OxxoReferenceThenSavedCardThrough3dSecure()
    {
        using var phone = new Phone();
        Preferences.Default.Set("ShowModalWorkingHours", false);
        phone.SignIn();
        ToPaymentMethods(phone, "Pagar Refrendo");
        phone.App.Tap("Pago en efectivo");
        phone.App.Tap("OXXO");
        phone.App.Tap("Pagar en OXXO");
        phone.App.WaitFor("popup OxxoReminderPopup");
        phone.App.Tap("\ue992");
        phone.App.Tap("Continuar");
        var screen = phone.App.WaitFor("Refrendo boleta #100100001");
        var reference = phone.Store.OxxoReferences.Values.Single().S("referencia");
        Assert.Contains(reference, screen);
        phone.App.Tap("Descargar tu código");
        Assert.Matches($@"\[phone\] open file .*ReferenciaOxxo_{reference}\.pdf", phone.Output.ToString());
        using (var http = new HttpClient { BaseAddress = new Uri(phone.Server.Address()) })
            http.PostAsync($"/test/oxxo/{reference}/paid", null).Result.EnsureSuccessStatusCode();
        phone.App.Tap("Volver a Mis empeños");
        // The pawns are read again: the renewal paid at the store shows, and nothing stays ticked.
        screen = phone.App.WaitFor($"Fecha límite de pago: {DateTime.Today.AddDays(30):dd/MM/yyyy}");
        Assert.Matches(@"Total a pagar\s+label: \$0\.00", screen);
        ToPaymentMethods(phone, "Pagar Desempeño");
        phone.App.Tap("Pago con tarjeta");
        phone.App.WaitFor("Tarjeta. No 1111");
        phone.App.Tap("Tarjeta. No 1111");
        phone.App.Tap("Continuar");
        phone.App.WaitFor("page CvvRequestPage");
        phone.App.Type("CVV", "12");
        phone.App.Tap("Pagar");
        Assert.Contains("Debes ingresar tres dígitos", phone.App.WaitFor("page CvvRequestPage"));
        phone.App.Type("CVV", "123");
        phone.App.Tap("Pagar");
        phone.App.WaitFor("Tu pago se encuentra en proceso de validación", TimeSpan.FromSeconds(20));
        Assert.Contains("web view follows to https://portal.example/", phone.Output.ToString());
        Assert.Equal("charge_pending", phone.Store.Charges.Values.Single().S("status"));
    }

}
