/*
 * Drives the app end to end through a Phone and checks what its screen, output, secure storage and
 * message store show, for sign-in, sign-up, password recovery, contact buttons, log out and an
 * idle session. Each test builds its own Phone inside a using, so the app it runs is disposed when
 * the test ends. The recovery tests share two helpers: LastCode reads the code from the newest SMS
 * the store recorded, and EnterCode types it one digit per box, waits for the boxes to join it and
 * sends it. AnIdleSessionEnds changes a static timeout and puts it back in a finally block.
 */
using GartaTra.QuasaNex.Services;

namespace GartaTra.Tests;

public class AccountTests
{
    [Fact]
    public void SignInGreetsTheUserByName()
    {
        using var phone = new Phone();
        phone.SignIn();
        phone.App.WaitFor("¡Hola, Laura Méndez Ruiz!");
    }

    [Fact]
    public void SignInRefusesWrongPasswordUnknownEmailAndDisabledUser()
    {
        using var phone = new Phone();
        phone.App.WaitFor("page LoginPage");
        foreach (var (email, error) in new[]
        {
            ("laura.mendez@correo.example", "Correo electrónico o contraseña incorrectos."),
            ("nadie@correo.example", "El correo electrónico no existe."),
            ("jorge.ramirez@correo.example", "El usuario está deshabilitado."),
        })
        {
            phone.App.Type("Correo electrónico", email);
            // Only the disabled user gets that user's real password, so the disabled-user message
            // is the refusal being tested; the other two e-mails get a wrong password, which gives
            // the wrong-credentials message for a known e-mail and the no-such-e-mail message for
            // an unknown one.
            phone.App.Type("entry", email == "jorge.ramirez@correo.example" ? "Empeno2024!" : "Otra#2024");
            phone.App.Tap("Iniciar sesión");
            // After each refusal the route is still the login, so the next pass of the loop types
            // into the same form.
            Assert.StartsWith("route: //Login", phone.App.WaitFor(error));
        }

        // An invalid e-mail can't be remembered: the switch stays off.
        phone.App.Type("Correo electrónico", "laura.mendez");
        // The tap on the switch is expected to throw a host exception, and the screen must still
        // show the switch off.
        Assert.Throws<GartaTra.Host.HostException>(() => phone.App.Tap("off"));
        Assert.Contains("switch rememberSwitch: off", phone.App.Screen());
    }

    [Fact]
    public void SignUpOpensAtTheRemoteConfigUrlAndClosesOnYes()
    {
        using var phone = new Phone();
        phone.App.WaitFor("page LoginPage");
        phone.App.Tap("Crear cuenta");
        phone.App.WaitFor("web: https://www.pawnlender.example/registro");
        // The close button of the sign-up web view shows this icon-font code as its text.
        phone.App.Tap(GartaTra.UI.AppConstants.IconFontCodesConstants.Close);
        phone.App.WaitFor("¿Deseas salir del registro?");
        phone.App.Tap("Sí");
        Assert.DoesNotContain("popup", phone.App.Screen());
    }

    [Fact]
    public void PasswordRecoveryGivesANewPassword()
    {
        using var phone = new Phone();
        phone.App.WaitFor("page LoginPage");
        phone.App.Tap("Olvidé mi contraseña");
        phone.App.Type("Correo electrónico", "laura.mendez@correo.example");
        phone.App.Tap("Enviar");
        phone.App.WaitFor("page PwdRecoverStep2Page");
        // The code comes from the SMS the recovery request left in the store, so this path sends
        // the right one.
        EnterCode(phone, LastCode(phone));
        phone.App.WaitFor("page PwdRecoverStep3Page");
        phone.App.Type("Nueva contraseña", "Nueva#2025");
        phone.App.Type("Confirma tu contraseña", "Nueva#2025");
        phone.App.Tap("Guardar contraseña");
        phone.App.WaitFor("¡Creaste una nueva contraseña!");
        phone.App.Tap("Iniciar sesión");

        // The old password is now refused and the new one lets the user in.
        phone.App.WaitFor("page LoginPage");
        phone.App.Type("Correo electrónico", "laura.mendez@correo.example");
        phone.App.Type("entry", "Empeno2024!");
        phone.App.Tap("Iniciar sesión");
        phone.App.WaitFor("Correo electrónico o contraseña incorrectos.");
        phone.SignIn(password: "Nueva#2025");
    }

    [Fact]
    public void PasswordRecoveryRefusesAWrongCodeAndAPasswordThatFailsARule()
    {
        using var phone = new Phone();
        phone.App.WaitFor("page LoginPage");
        phone.App.Tap("Olvidé mi contraseña");
        phone.App.Type("Correo electrónico", "laura.mendez@correo.example");
        phone.App.Tap("Enviar");
        phone.App.WaitFor("page PwdRecoverStep2Page");
        var code = LastCode(phone);
        // Picks a code sure to differ from the one sent: if the sent code is 12345 it types 54321,
        // and 12345 otherwise.
        EnterCode(phone, code == "12345" ? "54321" : "12345");
        Assert.Contains("page PwdRecoverStep2Page", phone.App.WaitFor("El código no es válido o ya venció."));
        // A box cleared leaves a code too short to send (each box's change moves the focus, as a phone does).
        phone.App.Type("formEntry5", "");
        // The same wait as in EnterCode, so the boxes have joined the shortened code before it is
        // sent.
        Thread.Sleep(400);
        phone.App.Tap("Enviar");
        Assert.Contains("page PwdRecoverStep2Page", phone.App.WaitFor("Ingresa los 5 dígitos del código que recibiste."));

        EnterCode(phone, code);
        phone.App.WaitFor("page PwdRecoverStep3Page");
        // A lowercase password fails a rule, so the page stays on step 3 and shows the password
        // requirements.
        phone.App.Type("Nueva contraseña", "nueva#2025");
        phone.App.Type("Confirma tu contraseña", "nueva#2025");
        phone.App.Tap("Guardar contraseña");
        Assert.Contains("page PwdRecoverStep3Page", phone.App.WaitFor("Requisitos de la contraseña"));
        Assert.Empty(phone.App.Errors);
    }

    static string LastCode(Phone phone)
    {
        // Takes the text of the last message on the SMS channel, the latest code sent.
        var text = (string)phone.Store.Messages.Last(m => (string)m["channel"] == "SMS")["text"];
        // The range takes the five characters that end one before the last: a text ending "es
        // 48213." gives "48213".
        return text[^6..^1];
    }

    static void EnterCode(Phone phone, string code)
    {
        // Types digit i into box formEntry(i+1), so the code must have at least five characters.
        for (var i = 0; i < 5; i++)
            phone.App.Type($"formEntry{i + 1}", code[i].ToString());
        Thread.Sleep(400); // the boxes join the code after a short delay
        phone.App.Tap("Enviar");
    }

    [Fact]
    public void ContactButtonsHandTheNumbersToThePhone()
    {
        using var phone = new Phone();
        phone.App.WaitFor("page LoginPage");
        phone.App.Tap("55 5555 0101");
        phone.App.Tap("800 555 0102");
        phone.App.Tap("Olvidé mi contraseña");
        phone.App.Type("Correo electrónico", "laura.mendez@correo.example");
        phone.App.Tap("Enviar");
        phone.App.WaitFor("page PwdRecoverStep2Page");
        phone.App.Tap("Pide ayuda");
        var output = phone.Output.ToString();
        // Splitting on the call line gives one more part than there are calls, so three parts mean
        // two calls: one from the login's first number and one from "Pide ayuda" on the code step.
        Assert.Equal(2, output.Split("[phone] call 5555550101").Length - 1);
        Assert.Contains("[phone] call 8005550102", output);
    }

    [Fact]
    public async Task LogOutGoesToLoginAndForgetsTheSession()
    {
        using var phone = new Phone();
        phone.App.WaitFor("page LoginPage");
        phone.App.Type("Correo electrónico", "ana.torres@correo.example");
        phone.App.Tap("off"); // remember my e-mail
        phone.App.Type("entry", "Prenda#2024");
        phone.App.Tap("Iniciar sesión");
        phone.App.WaitFor("popup DuringWorkHoursModal");
        phone.App.Tap("Continuar");
        phone.App.Go("//ProfileTab/UserSettings");
        phone.App.Tap("Cerrar sesión");
        phone.App.Tap("btLogOut");

        var screen = phone.App.WaitFor("page LoginPage");
        // The remembered e-mail is filled in on the login after log out, while the client id and
        // session are gone from secure storage.
        Assert.Contains("entry: ana.torres@correo.example", screen);
        Assert.Null(await SecureStorage.Default.GetAsync("IdClient"));
        Assert.Null(await SecureStorage.Default.GetAsync("SessionCognito"));
    }

    [Fact]
    public async Task AnIdleSessionEnds()
    {
        using var phone = new Phone();
        // Set before sign-in so the working-hours notice does not cover the screens tapped next.
        Preferences.Default.Set("ShowModalWorkingHours", false);
        phone.SignIn();
        phone.App.Tap("Empeños");
        phone.App.Tap("Pagar Refrendo");
        // A zero timeout makes the session end at once; the timeout is static and shared by every
        // Phone, so the finally block puts back five minutes even when an assertion fails.
        UserSessionMonitorService.SessionTimeout = TimeSpan.Zero;
        try
        {
            var screen = phone.App.WaitFor("popup SessionTimeoutAlertModal", TimeSpan.FromSeconds(20));
            Assert.StartsWith("route: //Login", screen);
            Assert.Null(await SecureStorage.Default.GetAsync("IdClient"));
            UserSessionMonitorService.SessionTimeout = TimeSpan.FromMinutes(5);

            // The next customer on the phone starts with nothing to pay.
            phone.App.Tap("Iniciar Sesión");
            phone.SignIn("ana.torres@correo.example", "Prenda#2024");
            phone.App.Tap("Empeños");
            // The renewal ticked before the timeout does not carry over to the next user's pawns,
            // whose total reads zero.
            Assert.Matches(@"Total a pagar\s+label: \$0\.00", phone.App.WaitFor("page PawnsPage"));
        }
        finally
        {
            UserSessionMonitorService.SessionTimeout = TimeSpan.FromMinutes(5);
        }
    }
}
