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

    /// <summary>From the payment methods, asks for an OXXO reference.</summary>
    internal static void PayAtOxxo(Phone phone)
    {
        phone.App.Tap("Pago en efectivo");
        phone.App.Tap("OXXO");
        phone.App.Tap("Pagar en OXXO");
        phone.App.WaitFor("popup OxxoReminderPopup");
        phone.App.Tap("\ue992");
        phone.App.Tap("Continuar");
    }

    /// <summary>
    /// A cart with an abono paid by an OXXO reference (an abono under the pawn's minimum is refused),
    /// a fixed-price cart by another, then a new cart by the saved card.
    /// </summary>
    [Fact]
    public void OxxoReferenceThenSavedCardThrough3dSecure()
    {
        using var phone = new Phone();
        Preferences.Default.Set("ShowModalWorkingHours", false);
        phone.SignIn();
        phone.App.Tap("Empeños");
        phone.App.Tap("Pagar Abono #4");
        phone.App.Type("240.00", "100");
        ToPaymentMethods(phone, "Pagar Refrendo #6");
        PayAtOxxo(phone);
        phone.App.WaitFor("El abono a la boleta 100100004 debe ser de 240.00 a 5040.00.");
        phone.App.Tap("Volver a Mis empeños");
        phone.App.Type("100", "500");
        phone.App.Tap("Ir a pagar");
        phone.App.Tap("Elegir método de pago");
        PayAtOxxo(phone);
        var screen = phone.App.WaitFor("Abono boleta #100100004");
        Assert.Matches(@"Monto total a pagar:\s+label: \$800\.00", screen);
        var reference = phone.Store.OxxoReferences.Values.Single().S("referencia");
        phone.App.Tap("Descargar tu código");
        Assert.Matches($@"\[phone\] open file .*ReferenciaOxxo_{reference}\.pdf", phone.Output.ToString());
        phone.App.Tap("Volver a Mis empeños");

        ToPaymentMethods(phone, "Pagar Refrendo");
        PayAtOxxo(phone);
        screen = phone.App.WaitFor("Refrendo boleta #100100001");
        reference = phone.Store.OxxoReferences.Values.Last().S("referencia");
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
        Assert.Empty(phone.App.Errors);
    }

}
