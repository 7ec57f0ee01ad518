using Microsoft.AspNetCore.Builder;

namespace GartaTra.Tests;

public class ProfileTests
{
    /// <summary>Signs in and closes the work-hours notice the dashboard opens on first use; on the profile tab.</summary>
    static Phone SignedIn(Action<WebApplication> serve = null)
    {
        // serve is passed to Phone, which runs it before the server starts, so the middleware sees
        // every request, including those made during sign-in.
        var phone = new Phone(serve: serve);
        phone.SignIn();
        phone.App.WaitFor("popup DuringWorkHoursModal");
        phone.App.Tap("Continuar");
        phone.App.Tap("Perfil");
        return phone;
    }

    [Fact]
    public void MyInformationShowsTheSignedInUsersData()
    {
        using var phone = SignedIn();
        var screen = phone.App.WaitFor("Miembro desde 14/03/2019");
        var today = DateTime.Today;
        // The age drops by one until 21 July of the current year; on 20 July it is Year − 1989,
        // and from 21 July on it is Year − 1988.
        var age = today.Year - 1988 - (today < new DateTime(today.Year, 7, 21) ? 1 : 0);
        foreach (var shown in new[] { "label username: Laura Méndez Ruiz", "21/07/1988", "laura.mendez@correo.example", "5512345678",
                     $"label: {age}\n", "label: F\n", "Av. Insurgentes Sur No. 1234 Del Valle Benito Juárez 03100 Ciudad de México" })
            Assert.Contains(shown, screen);
    }

    [Fact]
    public void MyCardShowsTheCredentialNoticeAndQuestions()
    {
        using var phone = SignedIn();
        phone.App.Tap("Mi tarjeta");
        var screen = phone.App.WaitFor("¿Qué hago si la pierdo?");
        Assert.Contains("page MyCardMontePage", screen);
        foreach (var shown in new[] { "label: 4000123412341001", "barcode barcodeView: 4000123412341001 (Code128)", "label: 14/03/2019", "Tu Tarjeta Monte te identifica en todas nuestras sucursales.",
                     "Acude a cualquier sucursal con una identificación oficial para reponerla." })
            Assert.Contains(shown, screen);
    }

    /// <summary>A reply the server can't give for a moment (503) is asked for again; three in a row show the page's error.</summary>
    [Fact]
    public void SavedCardsAreAskedForAgainWhileTheServerIsUnavailable()
    {
        var unavailable = 0;
        using var phone = SignedIn(server => server.Use(async (context, next) =>
        {
            // Each matching request decrements the counter and gets a 503 while the result is
            // still zero or more. With 1, the first request fails and the next passes; with 3,
            // three fail and the fourth passes.
            if (context.Request.Path.StartsWithSegments("/gartatra/v1/tarjetas/cliente") && Interlocked.Decrement(ref unavailable) >= 0)
                context.Response.StatusCode = 503;
            else
                await next();
        }));
        // One 503 is retried, so the saved card still shows.
        unavailable = 1;
        phone.App.Tap("Métodos de pago");
        phone.App.WaitFor("Tarjeta. No 1111");
        phone.App.Back();
        // Three 503s in a row end in the page's error. Actualizar then finds the counter below
        // zero, and its request gets the cards.
        unavailable = 3;
        phone.App.Tap("Métodos de pago");
        phone.App.WaitFor("Ocurrió un error, inténtalo de nuevo más tarde.");
        phone.App.Tap("Actualizar");
        phone.App.WaitFor("Tarjeta. No 1111");
    }

    [Fact]
    public void DeletingASavedCardAsksFirstAndTheServerForgetsIt()
    {
        using var phone = SignedIn();
        phone.App.Tap("Métodos de pago");
        phone.App.WaitFor("Tarjeta. No 1111");
        phone.App.Tap("Editar tarjetas");
        phone.App.Tap("\ue981");
        phone.App.WaitFor("terminación 1111");
        // Cancelling must close the popup and leave the card in the server's store.
        phone.App.Tap("btCancel");
        Assert.DoesNotContain("popup", phone.App.WaitFor("Tarjeta. No 1111"));
        Assert.True(phone.Store.Fase2Cards.ContainsKey("kcard_laura_visa"));

        phone.App.Tap("\ue981");
        phone.App.Tap("Eliminar");
        phone.App.WaitFor("list: 0 items");
        // Confirming removes the card from both server-side collections.
        Assert.False(phone.Store.Fase2Cards.ContainsKey("kcard_laura_visa"));
        Assert.False(phone.Store.OpenPayCards.ContainsKey("kcard_laura_visa"));
    }

    [Fact]
    public void ChangingThePasswordTakesTheOldOneAndSignsInWithTheNewOnly()
    {
        using var phone = SignedIn();
        phone.App.Tap("Ajustes");
        phone.App.Tap("Administrar contraseña");
        phone.App.Type("Contraseña actual", "Incorrecta1!");
        phone.App.Type("Nueva contraseña", "nueva2025x");
        phone.App.Type("Confirma tu nueva contraseña", "nueva2025x");
        var lines = phone.App.Screen().Split('\n').Select(line => line.Trim()).ToList();
        // Mark takes the line just above a rule's label, which holds that rule's glyph.
        string Mark(string rule) => lines[lines.IndexOf("label: " + rule) - 1];
        // nueva2025x has 10 characters and a digit but no uppercase or special character. The two
        // rules it meets expect the first glyph, and the two it misses expect the second.
        Assert.Equal(["label: \ue920", "label: \ue92c", "label: \ue920", "label: \ue92c"],
            new[] { "Mínimo 8 caracteres", "Una mayúscula", "Un número", "Un carácter especial" }.Select(Mark));
        phone.App.Tap("Cambiar contraseña");
        phone.App.WaitFor("Requisitos de la contraseña");

        phone.App.Type("Nueva contraseña", "Nueva#2025x");
        phone.App.Type("Confirma tu nueva contraseña", "Nueva#2025x");
        phone.App.Tap("Cambiar contraseña");
        // The rules pass now, but the wrong current password is still refused.
        phone.App.WaitFor("La contraseña actual no es correcta.");
        phone.App.Type("Contraseña actual", "Empeno2024!");
        phone.App.Tap("Cambiar contraseña");
        phone.App.WaitFor("Te enviamos un correo de confirmación. laura.mendez@correo.example");

        phone.App.Tap("Salir");
        phone.App.Tap("Cerrar sesión");
        phone.App.Tap("btLogOut");
        phone.App.WaitFor("page LoginPage");
        phone.App.Type("Correo electrónico", "laura.mendez@correo.example");
        phone.App.Type("entry", "Empeno2024!");
        phone.App.Tap("Iniciar sesión");
        // The screen is read right after the tap. The old password must leave the app on
        // LoginPage, and SignIn then has to reach the dashboard with the new one.
        Assert.Contains("page LoginPage", phone.App.Screen());
        phone.SignIn(password: "Nueva#2025x");
    }
}
