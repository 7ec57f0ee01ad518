/*
 * Checks the dashboard after sign-in: its counters count pawns over every page the server returns,
 * its cards open the information link, the simulator and the pawns tab, and its notices and push
 * registration happen once.
 */
namespace GartaTra.Tests;

public class DashboardTests
{
    [Fact]
    public void TheDashboardCountsEveryPageOfPawnsAndItsCardsLeadOn()
    {
        using var phone = new Phone();
        phone.SignIn();

        // 11 active pawns come in two pages of 10.
        var screen = phone.App.WaitFor("activeCounter: 11");
        Assert.Contains("dueCounter: 2", screen);
        Assert.Contains("expiredCounter: 2", screen);
        // The carousel loads three items and shows the renew-on-time text.
        Assert.Contains("Refrenda a tiempo", phone.App.WaitFor("list _carousel: 3 items"));
        phone.App.WaitFor("popup DuringWorkHoursModal", TimeSpan.FromSeconds(20));
        phone.App.Tap("Continuar");

        phone.App.Tap("_informationFrame");
        Assert.Contains("[phone] open URL https://www.pawnlender.example/como-funciona", phone.Output.ToString());

        phone.App.Tap("_simulatorFrame");
        phone.App.WaitFor("page SimulatorPage");
        phone.App.Back();

        phone.App.Tap("dueCounter");
        phone.App.WaitFor("route: //Main/PawnsTab/ToExpired");
    }

    [Fact]
    public void TheNoticesShowOnceAndThePushRegistrationIsMadeOnce()
    {
        const string snack = "Recordaremos tu correo para tu próximo inicio de sesión";
        using var phone = new Phone();
        phone.App.WaitFor("page LoginPage");
        phone.App.Type("Correo electrónico", "laura.mendez@correo.example");
        phone.App.Tap("off"); // remember my e-mail
        phone.App.Type("entry", "Empeno2024!");
        phone.App.Tap("Iniciar sesión");

        phone.App.WaitFor(snack);
        var modal = phone.App.WaitFor("_title: Paga desde la app", TimeSpan.FromSeconds(20));
        Assert.Contains("_content: Refrenda o desempeña tus prendas sin ir a sucursal.", modal);
        phone.App.Tap("Continuar");
        // The snack bar may still be showing after the modal closes; tapping it dismisses it.
        if (phone.App.Screen().Contains(snack))
            phone.App.Tap(snack);

        // One device token and one hub registration, whose token and tags are the Firebase and
        // Azure values of that device token.
        var token = Assert.Single(phone.Store.DeviceTokens).Value;
        var registration = Assert.Single(phone.Store.Hub).Value;
        Assert.Equal("GcmRegistrationDescription", (string)registration["platform"]);
        Assert.Equal((string)token["tokenFirebase"], (string)registration["token"]);
        Assert.Equal((string)token["tokenAzure"], (string)registration["tags"]);

        // Back on the dashboard it loads again, but no notice nor registration repeats.
        phone.Store.DeviceTokens.Clear();
        phone.App.Tap("Promociones");
        phone.App.Back();
        phone.App.WaitFor("page DashboardPage");
        // A fixed wait, as the check is that nothing repeats.
        Thread.Sleep(5000);
        var screen = phone.App.Screen();
        Assert.DoesNotContain("DuringWorkHoursModal", screen);
        Assert.DoesNotContain(snack, screen);
        Assert.Empty(phone.Store.DeviceTokens);
        Assert.Single(phone.Store.Hub);
    }
}
