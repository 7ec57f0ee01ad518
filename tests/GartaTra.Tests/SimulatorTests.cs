using Xunit;

namespace GartaTra.Tests;

public class SimulatorTests
{
    static Phone OpenSimulator()
    {
        var phone = new Phone();
        phone.App.WaitFor("page LoginPage");
        phone.App.Tap("Simular préstamo");
        phone.App.WaitFor("page SimulatorPage");
        return phone;
    }

    [Fact]
    public void Jewels_from_login_show_the_plans_the_server_computes()
    {
        using var phone = OpenSimulator();
        var hub = phone.App.Screen();
        Assert.Contains("Autos", hub);
        Assert.DoesNotContain("Electrónicos", hub);
        phone.App.Tap("14K");
        phone.App.Type("Peso", "1000");
        phone.App.WaitFor("Ingresa un peso válido");
        phone.App.Type("Peso", "12.5");
        phone.App.WaitFor("Para fundir");
        phone.App.Pick("Condición", "Buena");
        phone.App.Tap("Continuar");
        var offers = phone.App.WaitFor("page PaymentSchemePage");
        Assert.Contains("12.5 gramos", offers);
        Assert.Contains("Oro 14K", offers);
        Assert.Contains("Plazo de 1 meses", phone.App.WaitFor("Empenio"));
    }

    [Fact]
    public void Brand_watch_is_picked_by_brand_and_model_and_offered()
    {
        using var phone = OpenSimulator();
        phone.App.Tap("Relojes");
        phone.App.Tap("Por marca");
        phone.App.WaitFor("Rolex |");
        phone.App.Pick("¿Cuál es la marca?", "Rolex");
        phone.App.WaitFor("Submariner");
        phone.App.Pick("¿Cuál es el modelo?", "Submariner");
        phone.App.WaitFor("Rolex Submariner Date 41 mm");
        phone.App.Tap("Rolex Submariner Date 41 mm");
        phone.App.Tap("Continuar");
        var offers = phone.App.WaitFor("Plazo de 1 meses");
        Assert.Contains("Reloj de marca", offers);
        Assert.Contains("Rolex Submariner Date 41 mm", offers);
    }

    [Fact]
    public void Coins_refuse_decimals_and_offer_on_the_quantity()
    {
        using var phone = OpenSimulator();
        phone.App.Tap("Monedas");
        phone.App.WaitFor("Monedas de oro");
        phone.App.Pick("Familia", "Monedas de oro");
        phone.App.Pick("Tipo de moneda", "Centenario");
        phone.App.Type("Cantidad de monedas", "2.5");
        Assert.DoesNotContain("2.5", phone.App.Screen());
        phone.App.Type("Cantidad de monedas", "2");
        phone.App.Tap("Continuar");
        var offers = phone.App.WaitFor("Plazo de 1 meses");
        Assert.Contains("2 monedas", offers);
    }

    [Fact]
    public void Car_offers_come_from_brand_model_year_version_and_mileage()
    {
        using var phone = OpenSimulator();
        phone.App.Tap("Autos");
        phone.App.WaitFor("Nissan");
        phone.App.Pick("Marca", "Nissan");
        phone.App.WaitFor("[Versa]");
        phone.App.Pick("Modelo", "Versa");
        phone.App.WaitFor("2021 Versa");
        phone.App.Pick("Año", "2021");
        phone.App.WaitFor("Sense TM");
        phone.App.Pick("Versión", "Sense TM");
        phone.App.WaitFor("20,001 a 60,000 km");
        phone.App.Pick("Kilometraje", "20,001");
        phone.App.Tap("Continuar");
        var offers = phone.App.WaitFor("list loans: 11 items");
        Assert.Contains("Nissan Versa", offers);
        phone.App.Pick("loanType", "Venta a crédito");
        phone.App.WaitFor("list loans: 5 items");
    }
}
