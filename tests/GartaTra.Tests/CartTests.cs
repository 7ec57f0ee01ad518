/*
 * Checks the cart tab: empty, it offers no payment and leads to the active pawns; with a renewal
 * and a redemption from two tabs it lists both boletas, totals them and goes on to the payment
 * methods.
 */
namespace GartaTra.Tests;

public class CartTests
{
    [Fact]
    public void TheCartListsWhatWasAddedAndGoesToThePaymentMethods()
    {
        using var phone = new Phone();
        // The working-hours notice of the first use was seen before.
        Preferences.Default.Set("ShowModalWorkingHours", false);
        phone.SignIn();

        // Empty: no payment button, and its button leads to the pawns.
        phone.App.Tap("Caja");
        var screen = phone.App.WaitFor("page CheckoutPage");
        Assert.DoesNotContain("Elegir método de pago", screen);
        phone.App.Tap("Ir a mis empeños");
        phone.App.WaitFor("Boleta #100100001");
        Assert.StartsWith("route: //Main/PawnsTab/Active", phone.App.Screen());

        phone.App.Tap("Pagar Refrendo");
        phone.App.Tap("Vencidas");
        phone.App.WaitFor("Boleta #100100031");
        phone.App.Tap("Pagar Desempeño");
        phone.App.Tap("Ir a pagar");
        screen = phone.App.WaitFor("page CheckoutPage");
        Assert.Contains("label: 100100001", screen);
        Assert.Contains("label: 100100031", screen);
        // The total of both operations, with any currency sign before it, is 31,770.00.
        Assert.Matches(@"Total a pagar\n\s*label: \D*31,770\.00", screen);
        // The cart tab's count reads 2 after the two operations.
        Assert.Matches(@"label: Caja\n.*\n\s*label: 2\n", screen);

        phone.App.Tap("Elegir método de pago");
        Assert.Contains("page PaymentMethodPage", phone.App.WaitFor("Tú decides cómo pagar"));
    }
}
