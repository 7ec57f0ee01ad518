// Stand-in for the app's backends: customer management (ICustomerManagementApiDefinitions) and its
// OAuth (IEltenorOauth): the app token, client lookups by e-mail or number, and password changes
// (the password Cognito sign-in checks).
using System.Text.Json.Nodes;

namespace GartaTra.StandInServer;

public static class CustomerManagement
{
    /// <summary>Lets through only requests bearing a live token from /oauth/v1/token.</summary>
    public static RouteGroupBuilder WithAppToken(this RouteGroupBuilder group) => group.AddEndpointFilter(async (context, next) =>
    {
        var s = context.HttpContext.RequestServices.GetRequiredService<Store>();
        var auth = context.HttpContext.Request.Headers.Authorization.ToString();
        var token = auth.StartsWith("Bearer ") ? auth[7..].Trim() : "";
        lock (s)
            if (!s.AppTokens.TryGetValue(token, out var t) || t.Date("vence") < DateTime.Now)
                return Eltenor.Error(401, "El token de acceso no es válido o ya venció.");
        return await next(context);
    });

    public static void Map(WebApplication app)
    {
        app.MapPost("/oauth/v1/token", async (HttpRequest request, Store s) =>
        {
            var form = request.HasFormContentType ? await request.ReadFormAsync() : null;
            if (form?["grant_type"].ToString() != "client_credentials")
                return J.Status(400, new { error = "unsupported_grant_type", error_description = "Solo se admite client_credentials." });
            if (string.IsNullOrEmpty(form["client_id"]) || string.IsNullOrEmpty(form["client_secret"]))
                return J.Status(401, new { error = "invalid_client", error_description = "Faltan client_id o client_secret." });
            var token = Guid.NewGuid().ToString("N");
            lock (s) s.AppTokens[token] = new JsonObject { ["clientId"] = form["client_id"].ToString(), ["vence"] = J.Iso(DateTime.Now.AddHours(1)) };
            return J.Ok(new { access_token = token, token_type = "Bearer", expires_in = 3600 });
        });

        var api = app.MapGroup("/customers/v1").WithAppToken();

        api.MapPost("/search/email", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            var email = request.Headers["email"].ToString() is { Length: > 0 } h ? h : body.S("correo");
            if (string.IsNullOrWhiteSpace(request.Headers["tokenCognito"])) return Eltenor.Error(401, "Falta la sesión de Cognito.");
            if (body.S("correo") is { } correo && !correo.Equals(email, StringComparison.OrdinalIgnoreCase))
                return Eltenor.Error(400, "El correo del encabezado no es el del cuerpo.");
            lock (s)
            {
                var user = s.User(email);
                return user == null ? Eltenor.Error(404, "El correo no está registrado.") : J.Ok(new { cliente = new { idCliente = user.S("idCliente") } });
            }
        });

        api.MapPost("/search/id", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            lock (s)
            {
                var c = s.Client(body.S("idCliente"));
                if (c == null) return Eltenor.Error(404, "El cliente no existe.");
                return J.Ok(new
                {
                    cliente = new
                    {
                        idCliente = c.S("idCliente"), nombre = c.S("nombre"), apellidoPaterno = c.S("apellidoPaterno"), apellidoMaterno = c.S("apellidoMaterno"),
                        numeroCredencial = c.S("tarjetaMonte"), fechaRegistro = c.S("fechaRegistro"), genero = c.S("genero"),
                        fechaNacimiento = c.S("fechaNacimiento"), aforo = c.D("calificacion"), sobreAforo = c.D("sobreAforo"),
                        contacto = new
                        {
                            direcciones = new { direccion = new[] { c["direccion"].Copy() } },
                            telefonos = new { telefono = new[] { new { numeroTelefono = c.S("telefono") } } },
                        },
                    },
                });
            }
        });

        api.MapPut("/password", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            lock (s)
            {
                var user = s.User(body.S("usuario"));
                if (user == null) return Eltenor.Error(404, "El usuario no existe.");
                if (user.S("password") != body.S("contrasenaActual")) return Eltenor.Error(400, "La contraseña actual no es correcta.");
                var password = body.S("contrasenaNueva");
                if (password == null || password.Length < 8) return Eltenor.Error(400, "La contraseña debe tener al menos 8 caracteres.");
                if (password == user.S("password")) return Eltenor.Error(400, "La contraseña nueva debe ser distinta de la actual.");
                user["password"] = password;
                s.Send("E-MAIL", user.S("username"), "Tu contraseña de GartaTra se cambió.");
                return J.Ok(new { respuesta = new { codigo = "0", mensaje = "Tu contraseña se cambió." } });
            }
        });
    }
}
