/*
 * Checks that promotions are read from the server's content store on each visit and refresh. The
 * store's list is emptied before sign-in, so the first visit shows none. The copied entries are
 * then restored, and the update button brings them in.
 */
namespace GartaTra.Tests;

public class PromotionsTests
{
    [Fact]
    public void ThePromotionsComeFromTheServerAndReload()
    {
        using var phone = new Phone();
        var promotions = phone.Store.Content["promotions"]!.AsArray();
        var published = promotions.Select(p => p!.DeepClone()).ToList();
        // Deep clones keep the entries intact after the store's own array is cleared.
        promotions.Clear();
        phone.SignIn();
        phone.App.WaitFor("popup DuringWorkHoursModal", TimeSpan.FromSeconds(20));
        phone.App.Tap("Continuar");

        var served = BackgroundTests.Printed(() => phone.App.Tap("Promociones"));
        phone.App.WaitFor("page PromotionsPage");
        Assert.DoesNotContain("Refrenda y gana", phone.App.Screen());

        // The content site publishes them: the empty list's update button brings them.
        published.ForEach(promotions.Add);
        served += BackgroundTests.Printed(() => phone.App.Tap("Actualizar"));
        var screen = phone.App.WaitFor("Refrenda y gana");
        Assert.Contains("Tasa preferente en alhajas", screen);
        // One read for the visit, one for the button.
        Assert.Equal(2, served.Split("GET /wp-json/gartatra/v1/promotions").Length - 1);
    }
}
