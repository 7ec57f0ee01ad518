/*
 * Checks the help tab: its four questions load, one opens its answer in a popup, and the call and
 * WhatsApp buttons hand the number to the phone.
 */
namespace GartaTra.Tests;

public class HelpTests
{
    [Fact]
    public void AQuestionOpensItsAnswerAndTheButtonsReachCustomerService()
    {
        using var phone = new Phone();
        phone.SignIn();
        phone.App.WaitFor("popup DuringWorkHoursModal", TimeSpan.FromSeconds(20));
        phone.App.Tap("Continuar");

        phone.App.Tap("Ayuda");
        phone.App.WaitFor("list: 4 items");
        phone.App.Tap("¿Cuándo se refleja mi pago en OXXO?");
        var popup = phone.App.WaitFor("popup AlertPopup");
        Assert.Contains("Tu pago se aplica en un máximo de 24 horas.", popup);
        phone.App.Tap("\ue992"); // the popup's close button

        phone.App.Tap("Llamar a la línea 1");
        phone.App.Tap("WhatsApp");
        var output = phone.Output.ToString();
        Assert.Contains("[phone] call 5555550101", output);
        Assert.Contains("[phone] open URL https://wa.me/525555550101", output);
    }
}
