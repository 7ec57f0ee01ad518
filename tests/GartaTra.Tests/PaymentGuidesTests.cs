using System.Text.RegularExpressions;

namespace GartaTra.Tests;

public class PaymentGuidesTests
{
    /// <summary>Signs in, puts the first pawn's renewal in the cart as a user does and opens the payment methods.</summary>
    static Phone ToPaymentMethods(Action<GartaTra.StandInServer.Store, string> beforeStart = null)
    {
        var phone = new Phone(beforeStart);
        Preferences.Default.Set("ShowModalWorkingHours", false);
        phone.SignIn();
        CheckoutTests.ToPaymentMethods(phone, "Pagar Refrendo");
        return phone;
    }

    /// <summary>The OXXO reference's screenshot: refused without the storage permission, saved once the user grants it.</summary>
    [Fact]
    public void OxxoScreenshotNeedsStoragePermission()
    {
        string data = null;
        using var phone = ToPaymentMethods((_, folder) => data = folder);
        CheckoutTests.PayAtOxxo(phone);
        phone.App.WaitFor("page OxxoPaymentReferencePage");
        phone.App.Tap("Tomar captura de pantalla");
        phone.App.Tap("No permitir");
        phone.App.WaitFor("No fue posible acceder a tu galería de fotos");
        Assert.DoesNotContain("picture saved", phone.Output.ToString());
        phone.App.Tap("Tomar captura de pantalla");
        phone.App.Tap("Permitir");
        phone.App.WaitFor("¡Captura Realizada con éxito!");
        var file = Assert.Single(Regex.Matches(phone.Output.ToString(), @"\[phone\] picture saved (.*\.png)")).Groups[1].Value;
        Assert.StartsWith(Path.Combine(data, "DCIM"), file);
        Assert.True(new FileInfo(file).Length > 0);
    }

    /// <summary>The branch guides, and Bancanet's pay guide, whose last button hands Bancanet's link to the phone.</summary>
    [Fact]
    public void BranchAndBancanetGuides()
    {
        using var phone = ToPaymentMethods();
        phone.App.Tap("Pago en efectivo");
        phone.App.Tap("Sucursales Monte");
        phone.App.Tap("Sucursales Citibanamex");
        var screen = phone.App.WaitFor("presentando tu boleta");
        Assert.Contains("Paga en ventanilla de cualquier sucursal Citibanamex", screen);
        phone.App.Tap("Bancanet y App Citibanamex");
        phone.App.Tap("Bancanet");
        phone.App.Tap("Ver pasos #2");
        phone.App.WaitFor("popup BancanetPayPopup");
        phone.App.Tap("Ir a BancaNet");
        Assert.Contains("[phone] open URL https://www.banamex.com/bancanet", phone.Output.ToString());
    }

    /// <summary>App Citibanamex's guides: without the app on the phone its link says so; once installed, the phone opens it.</summary>
    [Fact]
    public void AppCitibanamexGuidesOpenTheApp()
    {
        string data = null;
        using var phone = ToPaymentMethods((_, folder) => data = folder);
        phone.App.Tap("Bancanet y App Citibanamex");
        phone.App.Tap("App Citibanamex");
        phone.App.Tap("Ver pasos #1");
        phone.App.WaitFor("popup AppRegisterServicePopup");
        phone.App.Tap("Ir a la App Citibanamex");
        phone.App.WaitFor("popup ExternalAppErrorPopup");
        Assert.DoesNotContain("citibanamex:", phone.Output.ToString());
        phone.App.Tap("\ue992");
        phone.App.Tap("\ue992");
        File.WriteAllText(Path.Combine(data, "installed-apps.txt"), "citibanamex\n");
        phone.App.Tap("Ver pasos #2");
        phone.App.WaitFor("popup AppPayPopup");
        phone.App.Tap("Ir a la App Citibanamex");
        Assert.DoesNotContain("ExternalAppErrorPopup", phone.App.Screen());
        Assert.Contains("[phone] open URL citibanamex:", phone.Output.ToString());
    }
}
