/*
 * Checks that the app, started in a fresh data folder, opens on the Login route.
 */
namespace GartaTra.Tests;

public class StartTests
{
    [Fact]
    public void TheAppStartsOnLogin()
    {
        using var phone = new Phone();
        var screen = phone.App.WaitFor("page LoginPage");
        Assert.StartsWith("route: //Login", screen);
    }
}
