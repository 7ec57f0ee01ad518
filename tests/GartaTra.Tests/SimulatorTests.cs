/*
 * End-to-end tests that drive a simulated phone through the loan simulator by tapping, typing into
 * and picking labeled controls, then asserting on the screen text that WaitFor returns or Screen
 * reads. OpenSimulator reaches the simulator hub from the login page without signing in.
 * OpenElectronics signs in and answers the reminder popup, and ScreenOffer fills the electronics
 * pickers up to an offer. Some tests also check the phone's Store of sent messages and its Output
 * for opened URLs. Each test disposes its phone through using.
 */
using Xunit;

namespace GartaTra.Tests;

public class SimulatorTests
{
    /// <summary>
    /// Reaches the hub from the login page's simulation link, so no session exists. The caller owns
    /// the returned phone and must dispose it.
    /// </summary>
    static Phone OpenSimulator()
    {
        var phone = new Phone();
        phone.App.WaitFor("page LoginPage");
        phone.App.Tap("Simular préstamo");
        phone.App.WaitFor("page SimulatorPage");
        return phone;
    }

    [Fact]
    public void JewelsFromLoginShowThePlansTheServerComputes()
    {
        using var phone = OpenSimulator();
        var hub = phone.App.Screen();
        // Before sign-in, the hub lists cars but not electronics.
        Assert.Contains("Autos", hub);
        Assert.DoesNotContain("Electrónicos", hub);
        phone.App.Tap("14K");
        // A weight of 1000 must raise the validation message. Only the later 12.5 lets the flow go
        // on to show "Para fundir".
        phone.App.Type("Peso", "1000");
        phone.App.WaitFor("Ingresa un peso válido");
        phone.App.Type("Peso", "12.5");
        phone.App.WaitFor("Para fundir");
        phone.App.Pick("Condición", "Buena");
        phone.App.Tap("Continuar");
        var offers = phone.App.WaitFor("page PaymentSchemePage");
        Assert.Contains("12.5 gramos", offers);
        Assert.Contains("Oro 14K", offers);
        // The returned pawn plan's screen must carry a one-month term.
        Assert.Contains("Plazo de 1 meses", phone.App.WaitFor("Empenio"));
    }

    [Fact]
    public void BrandWatchIsPickedByBrandAndModelAndOffered()
    {
        using var phone = OpenSimulator();
        phone.App.Tap("Relojes");
        phone.App.Tap("Por marca");
        // Waits for the brand picker to be filled before picking from it, and does the same for
        // the model below.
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
    public void CoinsRefuseDecimalsAndOfferOnTheQuantityOrTheWeight()
    {
        using var phone = OpenSimulator();
        phone.App.Tap("Monedas");
        phone.App.WaitFor("Monedas de oro");
        phone.App.Pick("Familia", "Monedas de oro");
        phone.App.Pick("Tipo de moneda", "Centenario");
        phone.App.Type("Cantidad de monedas", "2.5");
        // The count field must not keep "2.5", which shows that decimals are refused.
        Assert.DoesNotContain("2.5", phone.App.Screen());
        phone.App.Type("Cantidad de monedas", "2");
        phone.App.Tap("Continuar");
        var offers = phone.App.WaitFor("Plazo de 1 meses");
        Assert.Contains("2 monedas", offers);
        // Silver goes by weight.
        phone.App.Back();
        phone.App.Pick("Familia", "Monedas de plata");
        phone.App.Type("Peso", "31.1");
        phone.App.Tap("Continuar");
        Assert.Contains("31.1 gramos", phone.App.WaitFor("Plazo de 1 meses"));
        // Back to gold, the silver's weight is left behind.
        phone.App.Back();
        phone.App.Pick("Familia", "Monedas de oro");
        phone.App.Pick("Tipo de moneda", "Centenario");
        // The quantity is typed again, because the test checks that the gold form works on count
        // after the silver weight was entered.
        phone.App.Type("Cantidad de monedas", "3");
        phone.App.Tap("Continuar");
        Assert.Contains("3 monedas", phone.App.WaitFor("Plazo de 1 meses"));
    }

    [Fact]
    public void CarOffersComeFromBrandModelYearVersionAndMileage()
    {
        using var phone = OpenSimulator();
        phone.App.Tap("Autos");
        phone.App.WaitFor("Nissan");
        phone.App.Pick("Marca", "Nissan");
        // The bracketed text waits for the model picker's item list to load once the brand is
        // chosen.
        phone.App.WaitFor("[Versa]");
        phone.App.Pick("Modelo", "Versa");
        phone.App.WaitFor("2021 Versa");
        phone.App.Pick("Año", "2021");
        phone.App.WaitFor("Sense TM");
        phone.App.Pick("Versión", "Sense TM");
        phone.App.WaitFor("20,001 a 60,000 km");
        phone.App.Pick("Kilometraje", "20,001");
        phone.App.Tap("Continuar");
        // The car offer lists 11 loans, and choosing the credit-sale type narrows that list to 5.
        var offers = phone.App.WaitFor("list loans: 11 items");
        Assert.Contains("Nissan Versa", offers);
        phone.App.Pick("loanType", "Venta a crédito");
        phone.App.WaitFor("list loans: 5 items");
    }

    /// <summary>Signs in and opens the electronics simulator on screens (reminder and working-hours notice answered).</summary>
    static Phone OpenElectronics(bool dontShowAgain = false)
    {
        var phone = new Phone();
        // The preference is stored before SignIn, so it is already in place when the pages after
        // login run.
        Preferences.Default.Set("ShowModalWorkingHours", false);
        phone.SignIn();
        phone.App.Tap("Simula tu préstamo");
        phone.App.Tap("Electrónicos");
        phone.App.Tap("Continuar");
        phone.App.WaitFor("popup SimulatorRemindModal");
        // Ticking the checkbox before "Entendido" is what lets a later test expect no reminder on
        // its second entry.
        if (dontShowAgain)
            phone.App.Tap("_checkBox");
        phone.App.Tap("Entendido");
        return phone;
    }

    /// <summary>Picks a screen through the cascading pickers and waits for its offer.</summary>
    static void ScreenOffer(Phone phone)
    {
        // The pickers cascade, so each pick must follow the one before it.
        phone.App.Pick("¿Cuál es la marca?", "Samsung");
        phone.App.Pick("¿Cuál es el modelo?", "Crystal UHD");
        phone.App.Pick("Tamaño", "55 pulgadas");
        phone.App.Pick("Características especiales", "Smart TV 4K");
        phone.App.Tap("Continuar");
        phone.App.WaitFor("Total a pagar");
    }

    [Fact]
    public void ElectronicsOfferAfterTheReminderAndExitConfirmationIsEmailed()
    {
        using var phone = OpenElectronics(dontShowAgain: true);
        phone.App.Pick("¿Cuál es la marca?", "Samsung");
        // Backing out of a half-filled form asks for confirmation, and "Salir" must land on
        // ElectronicsPage with no popup left open.
        phone.App.Back();
        phone.App.Tap("Salir");
        Assert.DoesNotContain("popup", phone.App.WaitFor("page ElectronicsPage"));
        phone.App.Back();
        phone.App.Tap("Simular otra prenda");
        phone.App.WaitFor("page SimulatorPage");
        phone.App.Tap("Electrónicos");
        phone.App.Tap("Continuar");
        // The "don't show again" choice from setup suppresses the reminder here.
        Assert.DoesNotContain("SimulatorRemindModal", phone.App.WaitFor("Samsung |"));
        ScreenOffer(phone);
        // The \D* skips the currency sign, and the dot matches any separator. The worked figures
        // are 4,160 plus 208 monthly interest, which gives 4,368, and 208 is 5% of 4,160.
        Assert.Matches(@"label: \D*4.160\s+label: Interés mensual: \D*208\s+label: Total a pagar: \D*4.368", phone.App.Screen());
        // Leaving the offer asks first.
        phone.App.Back();
        phone.App.Tap("Salir");
        phone.App.WaitFor("page ElectronicsPage");
        phone.App.Tap("Continuar");
        phone.App.WaitFor("Total a pagar");
        phone.App.Tap("termsLink");
        phone.App.WaitFor("page TermsPage");
        phone.App.Back();
        phone.App.Tap("sendButton");
        var success = phone.App.WaitFor("page SuccessSimulationPage");
        // Single throws unless exactly one E-MAIL message was sent.
        var email = phone.Store.Messages.Single(m => (string)m["channel"] == "E-MAIL");
        Assert.Equal("laura.mendez@correo.example", (string)email["to"]);
        // The folio is taken from the email's "folio=SIM…" text and must also appear on the
        // success page.
        var folio = System.Text.RegularExpressions.Regex.Match((string)email["text"], @"folio=(SIM\d+)").Groups[1].Value;
        Assert.Contains(folio, success);
        phone.App.Tap("Simular otra prenda");
        phone.App.WaitFor("page SimulatorPage");
        // A new brand clears every later choice, a laptop's condition too, so there is no offer yet.
        phone.App.Tap("laptopsTab");
        phone.App.Tap("Continuar");
        phone.App.Pick("¿Cuál es la marca?", "Dell");
        phone.App.Pick("¿Cuál es el modelo?", "Inspiron 15");
        phone.App.Pick("Versión", "Core i5");
        phone.App.Pick("Capacidad", "512 GB");
        phone.App.Pick("Memoria RAM", "16 GB");
        // Changing the brand after the laptop chain is filled clears every later choice, so
        // "Continuar" stays on ElectronicsPage.
        phone.App.Pick("¿Cuál es la marca?", "Apple");
        phone.App.Tap("Continuar");
        Assert.Contains("page ElectronicsPage", phone.App.Screen());
    }

    [Fact]
    public void BranchFinderListsTheNearestBranchesOfAPostalCode()
    {
        using var phone = OpenElectronics();
        ScreenOffer(phone);
        phone.App.Tap("pawnButton");
        // The postal code's entry has no name: the host finds it beside the page's button.
        phone.App.Type("buttonVerify", "06000");
        // The branches must come with their distances from the postal code, nearest first in the
        // expected text.
        var branches = phone.App.WaitFor("Sucursal Del Valle");
        Assert.Contains("Av. 5 de Mayo 32, Centro, Cuauhtémoc, CP 06000", branches);
        Assert.Contains("0.5 km de distancia", branches);
        Assert.Contains("7.2 km de distancia", branches);
        phone.App.Tap("Ver mapa");
        // "Ver mapa" must write an open-URL line to the phone's output with the branch's
        // coordinates in the maps query.
        Assert.Contains("[phone] open URL https://www.google.com/maps/search/?api=1&query=19.4335,-99.1375", phone.Output.ToString());
        // A four-digit code lists no branches, and the entry still shows the partial value.
        phone.App.Type("buttonVerify", "0600");
        Assert.DoesNotContain("Sucursal", phone.App.WaitFor("entry: 0600"));
        // A five-digit code that matches no branches shows the invalid-code message instead.
        phone.App.Type("buttonVerify", "99999");
        Assert.DoesNotContain("Sucursal", phone.App.WaitFor("Ingresa un código postal válido"));
        // Leaving asks first: the PDF is sent and the confirmation leads home.
        phone.App.Back();
        phone.App.Tap("Recibir simulación en PDF");
        phone.App.WaitFor("popup SuccessSimulatorModal");
        // Single with no filter: the PDF email must be the only message sent in this test.
        Assert.Equal("laura.mendez@correo.example", (string)phone.Store.Messages.Single()["to"]);
        phone.App.Tap("Inicio");
        Assert.DoesNotContain("popup", phone.App.WaitFor("page DashboardPage"));
    }

    [Fact]
    public void SuccessShowsFolioEmailBranchAndItemAndSendsTheSimulation()
    {
        using var phone = OpenElectronics();
        ScreenOffer(phone);
        phone.App.Tap("pawnButton");
        phone.App.Type("buttonVerify", "06000");
        phone.App.WaitFor("Sucursal Narvarte");
        phone.App.Tap("Sucursal Narvarte");
        phone.App.Tap("Continuar");
        var success = phone.App.WaitFor("page SuccessSimulationPage");
        // Here the folio is read from the success page's label, and the email text must contain it
        // as "folio=…;".
        var folio = System.Text.RegularExpressions.Regex.Match(success, @"label: (SIM\d+)").Groups[1].Value;
        Assert.Contains("label: laura.mendez@correo.example", success);
        // The chosen branch and the simulated item's brand must both appear on the success page.
        Assert.Contains("label: Sucursal Narvarte - Eje Central 1001", success);
        Assert.Contains("label: Samsung", success);
        phone.App.Tap("Recibir simulación en PDF");
        phone.App.WaitFor("popup SuccessSimulatorModal");
        var email = phone.Store.Messages.Single();
        Assert.Equal("laura.mendez@correo.example", (string)email["to"]);
        Assert.Contains($"folio={folio};", (string)email["text"]);
        phone.App.Tap("Inicio");
        phone.App.WaitFor("page DashboardPage");
    }
}
