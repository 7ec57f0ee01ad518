/*
 * Checks the receipts list, which groups receipts under Spanish month-and-year labels. One receipt
 * is dated 13 months back in the server store and is checked against a seeded receipt from 25 days
 * ago, each in its own group. Downloading a receipt makes the phone log that it opened the
 * receipt's PDF.
 */
using System.Globalization;
using System.Text.Json.Nodes;

namespace GartaTra.Tests;

public class ReceiptsTests
{
    [Fact]
    public void ReceiptsAreGroupedByMonthAndAVoucherGoesToTheViewer()
    {
        using var phone = new Phone();
        // Thirteen months back always falls in a different month, and a different year, from any
        // recent receipt.
        var lastYear = DateTime.Today.AddMonths(-13);
        phone.Store.Receipts.Add(new JsonObject
        {
            ["idTransaccion"] = "TX0001", ["idCliente"] = "1001", ["folio"] = "100100001", ["descripcion"] = "Anillo de oro 14K 4.5 g",
            ["operacion"] = "Abono", ["idOperacion"] = 116, ["monto"] = 500, ["fecha"] = lastYear.AddHours(10).ToString("s", CultureInfo.InvariantCulture), ["autorizacion"] = "1",
        });
        phone.SignIn();
        phone.App.WaitFor("popup DuringWorkHoursModal", TimeSpan.FromSeconds(20));
        phone.App.Tap("Continuar");

        phone.App.Tap("Recibos");
        var screen = phone.App.WaitFor("Folio: 100100001");
        var mexico = new CultureInfo("es-MX");
        // es-MX gives lowercase month names, so they are title-cased to match the label.
        string Month(DateTime date) => "label: " + mexico.TextInfo.ToTitleCase(date.ToString("MMMM yyyy", mexico));
        // The screen is cut at each group header, and the one piece holding the folio is kept.
        string Group(string folio) => screen.Split("    group\n").Single(g => g.Contains(folio));
        Assert.StartsWith("      " + Month(lastYear), Group("Folio: 100100001"));
        Assert.DoesNotContain("Folio: 100100021", Group("Folio: 100100001"));
        Assert.StartsWith("      " + Month(DateTime.Today.AddDays(-25)), Group("Folio: 100100021"));

        phone.App.Tap("Descargar");
        Assert.Contains("[phone] open file /", phone.Output.ToString());
        Assert.Contains("Recibo_100100021_TX0901.pdf", phone.Output.ToString());
    }
}
