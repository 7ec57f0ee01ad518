/*
 * Drives the My pawns screens through the app host as a user would, tapping and typing, then reads
 * the rendered screen text and the phone's Output log. Each test starts on the first tab. The
 * working-hours preference is set to false before sign-in, so no notice covers the tab. The tests
 * cover the tabs by pawn state, the total of ticked operations up to checkout, and the pawn detail
 * with its statement.
 */
namespace GartaTra.Tests;

public class PawnsTests
{
    /// <summary>Signed in, on the first tab of My pawns.</summary>
    static Phone OnPawns()
    {
        var phone = new Phone();
        // The working-hours notice of the first use was seen before.
        Preferences.Default.Set("ShowModalWorkingHours", false);
        phone.SignIn();
        phone.App.Go("//PawnsTab/Active");
        phone.App.WaitFor("Boleta #100100001");
        return phone;
    }

    [Fact]
    public void EachTabListsThePawnsOfItsState()
    {
        using var phone = OnPawns();
        // The first tab must not already show the Por Vencer folio; otherwise the loop's checks
        // that each tab shows its own pawn would prove nothing.
        Assert.DoesNotContain("100100021", phone.App.Screen());
        foreach (var (tab, folio) in new[] { ("Por Vencer", "100100021"), ("Vencidas", "100100031"), ("En Comercialización", "100100041"), ("En Demasía", "100100051") })
        {
            phone.App.Tap(tab);
            var screen = phone.App.WaitFor("Boleta #" + folio);
            Assert.DoesNotContain("Boleta #100100001", screen);
        }
    }

    [Fact]
    public void TickedOperationsMakeTheTotalAndGoToTheCart()
    {
        using var phone = OnPawns();
        phone.App.Tap("Pagar Refrendo");
        phone.App.Tap("Pagar Desempeño");
        // One operation per ticket: the second tick replaces the first.
        var screen = phone.App.WaitFor("Pagar Desempeño (on)");
        Assert.Contains("Pagar Refrendo (off)", screen);
        // Only Desempeño counts because Refrendo was unticked, and \D* skips the currency sign
        // before the amount.
        Assert.Matches(@"Total a pagar\n\s*label: \D*2,835\.00", screen);

        phone.App.Tap("Pagar Abono");
        phone.App.Type("Pagar Abono", "5000");
        // An Abono of 5000 leaves the total at 0.00, while 500 is added in full.
        Assert.Matches(@"Total a pagar\n\s*label: \D*0\.00", phone.App.Screen());
        phone.App.Type("Pagar Abono", "500");
        Assert.Matches(@"Total a pagar\n\s*label: \D*500\.00", phone.App.Screen());

        phone.App.Tap("Ir a pagar");
        screen = phone.App.WaitFor("page CheckoutPage");
        // In the cart the folio comes first, then after one line the operation, then its amount.
        Assert.Matches(@"label: 100100001\n.*\n\s*label: Abono\n\s*label: 500", screen);
    }

    [Fact]
    public void ThePawnDetailShowsItsMovementsAndHandsOverItsStatement()
    {
        using var phone = OnPawns();
        phone.App.Tap("detailButton");
        var screen = phone.App.WaitFor("label: Empeño");
        Assert.Contains("Boleta #100100001", screen);
        // A movements group starts with a month-and-year label and holds one item, with the
        // 2,700.00 amount three lines below it.
        Assert.Matches(@"group\n\s*label: \w+ \d{4}\n\s*item: 1\n.*\n.*\n\s*label: \D*2,700\.00", screen);

        phone.App.Tap("Información de la boleta");
        phone.App.Tap("statementButton");
        phone.App.WaitFor("Boleta #100100001");
        // The statement is not rendered in the app; the phone logs that it opened a PDF named
        // after the folio.
        Assert.Contains("[phone] open file", phone.Output.ToString());
        Assert.Contains("EstadoDeCuenta_100100001.pdf", phone.Output.ToString());
    }
}
