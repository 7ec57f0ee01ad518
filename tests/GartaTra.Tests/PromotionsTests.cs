namespace GartaTra.Tests;

public class PromotionsTests
{
    [Fact]
    public void ThePromotionsComeFromTheServerAndReload()
    {
        using var phone = new Phone();
        var promotions = phone.Store.Content["promotions"]!.AsArray();
        var published = promotions.Select(p => p!.DeepClone()).ToList();
        promotions.Clear();
        phone.SignIn();
        phone.App.WaitFor("popup DuringWorkHoursModal", TimeSpan.FromSeconds(20));
        phone.App.Tap("Continuar");

        phone.App.Tap("Promociones");
        phone.App.WaitFor("page PromotionsPage");
        Assert.DoesNotContain("Refrenda y gana", phone.App.Screen());

        // The content site publishes them: the empty list's update button brings them.
        published.ForEach(promotions.Add);
        phone.App.Tap("Actualizar");
        var screen = phone.App.WaitFor("Refrenda y gana");
        Assert.Contains("Tasa preferente en alhajas", screen);
    }
}
