// Stand-in for the app's backends: the Eltenor gateway (IEltenorApi's transactional part and
// IOauthV2): pawn lists, online payments and their receipts, Oxxo payment codes, password recovery,
// verification codes and SMS, user data, and the app token.
using System.Text.Json.Nodes;

namespace GartaTra.StandInServer;

public static class Eltenor
{
    private const string Transaction = "/ELTENOR/OperacionPrendaria/OperacionesEnLinea/Transaccion.svc/v1";

    /// <summary>The gateway's error body (GenericErrorResponse).</summary>
    public static IResult Error(int status, string description) => J.Status(status, new
    {
        codigoError = status.ToString(), descripcionError = description, tipoError = status >= 500 ? "TECNICO" : "NEGOCIO", severidad = 1,
    });

    public static void Map(WebApplication app)
    {
        // Any request with a non-empty grant_type gets a fresh access and refresh token. Unlike an
        // OAuth 2.0 token endpoint, this stub never checks the client's credentials, the grant
        // type's value or the grant's other fields.
        app.MapPost("/ELTENOR/oauth2/v1", async (HttpRequest request) =>
        {
            var form = request.HasFormContentType ? await request.ReadFormAsync() : null;
            if (string.IsNullOrEmpty(form?["grant_type"]))
                return J.Status(400, new { error = "invalid_request", error_description = "Falta grant_type." });
            return J.Ok(new { access_token = Guid.NewGuid().ToString("N"), token_type = "Bearer", refresh_token = Guid.NewGuid().ToString("N"), expires_in = "3600" });
        });

        app.MapPost("/ELTENOR/OperacionPrendaria/Partidas/v1/Cliente", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            lock (s)
            {
                var idCliente = body.S("idCliente");
                if (s.Client(idCliente) == null) return Error(404, "El cliente no existe.");
                var state = Pawns.Criterion(body?["criterios"].S("criterioBoleta"));
                if (state == "") return Error(400, "El criterio de boleta no es válido.");
                var pawns = s.Pawns.Objects()
                    .Where(p => p.S("idCliente") == idCliente && Pawns.State(p) == state)
                    .OrderBy(p => p.S("folio")).ToList();
                var size = body["paginacion"].I("tamanoPagina");
                if (size <= 0) size = 10;
                var page = Math.Max(1, body["paginacion"].I("numeroPagina"));
                var pages = Math.Max(1, (pawns.Count + size - 1) / size);
                return J.Ok(new
                {
                    partidas = new { partida = pawns.Skip((page - 1) * size).Take(size).Select(Pawns.ToPartida) },
                    paginacion = new
                    {
                        primeraPagina = 1, ultimaPagina = pages, paginaSiguiente = page < pages ? page + 1 : (int?)null,
                        paginaAnterior = page > 1 ? page - 1 : (int?)null, numeroPagina = page, tamanoPagina = size,
                        totalElementos = pawns.Count, totalPaginas = pages,
                    },
                });
            }
        });

        app.MapPost(Transaction + "/Transaccion", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            var cargo = body?["transaccion"]?["cargo"];
            lock (s)
            {
                var idCliente = body?["cliente"].S("idCliente");
                if (s.Client(idCliente) == null) return Error(404, "El cliente no existe.");
                if (cargo == null) return Error(400, "Falta el cargo de la transacción.");
                var lines = new JsonArray();
                foreach (var line in body["transaccion"]["partidas"].Objects().SelectMany(p => p["partida"].Objects()))
                {
                    var pawn = s.Pawn(line["prenda"].S("folio"));
                    if (pawn != null && pawn.S("idCliente") != idCliente) return Error(400, $"La boleta {pawn.S("folio")} no es del cliente.");
                    var (operation, amount) = (line["operacion"]?.I("idOperacion") ?? 0, line["operacion"]?.D("monto") ?? 0);
                    if (Pawns.Check(pawn, operation, amount) is { } why) return Error(400, why);
                    lines.Add(new JsonObject { ["folio"] = pawn.S("folio"), ["idOperacion"] = operation, ["monto"] = amount });
                }
                if (lines.Count == 0) return Error(400, "La transacción no tiene partidas.");
                var total = lines.Objects().Sum(l => l.D("monto"));
                if (Math.Abs(total - cargo.D("monto")) > 0.01m) return Error(400, $"El monto del cargo no es la suma de las partidas ({total:0.00}).");
                var id = s.NextId("TX");
                var (charge, error) = OpenPay.CreateCharge(s, request, cargo["cliente"].S("idOpenpay"), cargo.S("token"), total,
                    cargo.S("descripcion") ?? "Pago de boletas", id, cargo.S("urlRedireccionamiento"));
                if (error != null) return Error(400, error);
                s.Transactions[id] = new JsonObject
                {
                    ["idTransaccion"] = id, ["idCliente"] = idCliente, ["chargeId"] = charge.S("id"), ["monto"] = total,
                    ["correo"] = cargo["cliente"].S("correo"), ["lineas"] = lines, ["estado"] = "PENDIENTE", ["fecha"] = J.Iso(DateTime.Now),
                };
                return J.Ok(new
                {
                    messageResponse = new { codigo = 0, Descripcion = "Transacción registrada, en espera de autenticación." },
                    url = charge["payment_method"].S("url"), idTransaccion = id, severidad = 0,
                });
            }
        });

        app.MapPost(Transaction + "/FinalizarTransaccion", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            lock (s)
            {
                if (!s.Transactions.TryGetValue(body.S("idTransaccion") ?? "", out var tx)) return Error(404, "La transacción no existe.");
                var state = ApplyTransaction(s, tx, body.S("correo"));
                return J.Ok(state switch
                {
                    "APLICADA" => (object)new
                    {
                        messageResponse = new { codigo = 0, Descripcion = "Pago aplicado." },
                        numAutorizacion = tx.S("autorizacion"), idTransaccionELTENOR = tx.S("idTransaccion"),
                    },
                    "RECHAZADA" => new { messageResponse = new { codigo = 2, Descripcion = "Pago rechazado." }, errorMessage = "El banco rechazó el cargo." },
                    _ => new { messageResponse = new { codigo = 1, Descripcion = "Pago pendiente." }, errorMessage = "El cargo aún no ha sido confirmado por el banco." },
                });
            }
        });

        app.MapPost(Transaction + "/Recibos/Detalle", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            lock (s)
            {
                if (!s.Transactions.TryGetValue(body?["transaccion"].S("idTransaccion") ?? "", out var tx)) return Error(404, "La transacción no existe.");
                if (ApplyTransaction(s, tx, null) != "APLICADA") return Error(409, "La transacción no ha sido aplicada.");
                var asked = body["partidas"].Objects().SelectMany(p => p["partida"].Objects()).Select(l => l["prenda"].S("folio")).ToHashSet();
                var client = s.Client(tx.S("idCliente"));
                var recibos = tx["lineas"].Objects().Where(l => asked.Count == 0 || asked.Contains(l.S("folio"))).Select(l => new
                {
                    folioPartida = l.S("folio"),
                    nombreOperacion = Pawns.Names[l.I("idOperacion")],
                    recibo = Pdf.Base64("Comprobante de pago GartaTra", new[]
                    {
                        $"Cliente: {client.S("nombre")} {client.S("apellidoPaterno")} ({client.S("idCliente")})",
                        $"Boleta: {l.S("folio")} - {s.Pawn(l.S("folio")).S("descripcion")}",
                        $"Operación: {Pawns.Names[l.I("idOperacion")]}", $"Importe: ${l.D("monto"):0.00} MXN",
                        $"Autorización: {tx.S("autorizacion")}", $"Transacción: {tx.S("idTransaccion")}", $"Fecha: {tx.S("aplicada")}",
                    }),
                });
                return J.Ok(new { comprobantes = new { recibo = recibos } });
            }
        });

        app.MapPost("/ELTENOR/Pagos/v2/Folios/Generar", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            lock (s) return OxxoReference(s, body);
        });

        app.MapPost("/ELTENOR/Pagos/v2/Folios/GeneraPDF", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            lock (s)
            {
                var reference = s.OxxoReferences.Values.FirstOrDefault(r => r.S("referencia") == body.S("referencia"));
                if (reference == null) return OxxoError(404, body.S("referencia"), "La referencia no existe.");
                if (Math.Abs(body.D("totalAPagar") - reference.D("total")) > 0.01m)
                    return OxxoError(400, reference.S("referencia"), $"El total a pagar de la referencia es {reference.D("total"):0.00}.");
                var lines = new List<string>
                {
                    $"Cliente: {body.S("nombreCliente")}", $"Tarjeta Monte: {body.S("tarjetaMonte")}", $"Fecha: {body.S("fechaCreacion") ?? reference.S("fechaCreacion")}",
                    $"Referencia: {reference.S("referencia")}", "",
                };
                lines.AddRange(body["partidas"].Objects().Select(p => $"Boleta {p.S("idPartida")}  {p.S("tipoOperacion")}  ${p.D("montoOperacion"):0.00}"));
                lines.AddRange(new[] { "", $"Total a pagar: ${reference.D("total"):0.00} MXN", "Paga en cualquier tienda OXXO antes de 48 horas." });
                return J.Ok(new { pdfBase64 = Pdf.Base64("Código de pago OXXO", lines) });
            }
        });

        app.MapPost("/ELTENOR/GestionClientes/UsuariosMonte/v1/solicitarReinicioContrasena", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            lock (s)
            {
                var user = s.User(body.S("correo"));
                if (user == null) return Error(404, "El correo no está registrado.");
                var phone = s.Client(user.S("idCliente")).S("telefono");
                s.Send("SMS", phone, $"Tu código para cambiar tu contraseña de GartaTra es {NewCode(s, user.S("idCliente"))}.");
                return J.Ok(new
                {
                    telefono = new { ultimosDigitos = phone[^4..] },
                    respuesta = new { codigo = "0", mensaje = "Enviamos un código a tu teléfono." },
                });
            }
        });

        app.MapPut("/ELTENOR/GestionClientes/UsuariosMonte/v1/registrarContrasena", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            lock (s)
            {
                var user = s.User(body.S("correo"));
                if (user == null) return Error(404, "El correo no está registrado.");
                var password = body.S("contrasena");
                if (password == null || password.Length < 8) return Error(400, "La contraseña debe tener al menos 8 caracteres.");
                var code = ValidCode(s, body.S("token"));
                if (code == null || code.S("idCliente") != user.S("idCliente")) return Error(400, "El código no es válido o ya venció.");
                code["usado"] = true;
                user["password"] = password;
                return J.Ok(new
                {
                    cliente = new { estadoRegistro = "REGISTRADO", idCliente = user.I("idCliente") },
                    respuesta = new { codigo = "0", mensaje = "Tu contraseña se registró." },
                });
            }
        });

        app.MapPost("/ELTENOR/Clientes/Verificacion/v1/Codigo:Validar", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            lock (s)
            {
                var text = body.S("codigoVerificacion");
                if (text == null) return Error(400, "Falta el código.");
                var code = ValidCode(s, text);
                if (code != null && body.S("idCliente") is { } id && id != code.S("idCliente")) code = null;
                return J.Ok(new
                {
                    codigo = code == null ? 1 : 0, descripcion = code == null ? "El código no es válido o ya venció." : "Código válido.",
                    esValido = code != null, fechaFinVigencia = code == null ? DateTimeOffset.Now : code.Date("vence"),
                    idCliente = code == null ? 0 : long.Parse(code.S("idCliente")), codigoVerificacion = long.Parse(text.All(char.IsDigit) ? text : "0"),
                });
            }
        });

        app.MapPost("/ELTENOR/Clientes/Verificacion/v1/Codigo", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            lock (s)
            {
                var credential = body.S("tarjetaMonte");
                var phone = body.S("telefono");
                var client = s.Clients.Objects().FirstOrDefault(c => credential != null ? c.S("tarjetaMonte") == credential : c.S("telefono") == phone);
                if (client == null) return Error(404, "No encontramos un cliente con esos datos.");
                if (phone != null && phone != client.S("telefono")) return Error(400, "El teléfono no corresponde al cliente.");
                return J.Ok(new { codigo = 0, descripcion = "Código generado.", codigoVerificacion = int.Parse(NewCode(s, client.S("idCliente"))), respuesta = "OK" });
            }
        });

        app.MapPost("/ELTENOR/Utileria/Mensajeria/v2/enviarSMS", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            var phone = body.S("numeroTelefono");
            var code = body.S("codigo");
            if (phone == null || code == null) return Error(400, "Faltan el teléfono o el código.");
            lock (s)
                s.Send("SMS", phone, body.B("recuperarContrasena")
                    ? $"Tu código para cambiar tu contraseña de GartaTra es {code}."
                    : $"Tu código de verificación de GartaTra es {code}.");
            return J.Ok(new { codigo = 0, descripcion = "SMS enviado.", respuesta = "OK" });
        });

        app.MapPost("/ELTENOR/GestionClientes/Cliente/v2/usuarioMonte", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            lock (s)
            {
                var user = s.User(body.S("correo"));
                if (user == null) return Error(404, "El correo no está registrado.");
                var c = s.Client(user.S("idCliente"));
                return J.Ok(new { cliente = new { idCliente = c.S("idCliente"), tarjetaMonte = c.S("tarjetaMonte"), telefonoCelular = c.S("telefono") }, respuesta = new { codigo = "0", mensaje = "OK" } });
            }
        });
    }

    /// <summary>Applies an online payment once its charge is paid; returns the transaction's state.</summary>
    public static string ApplyTransaction(Store s, JsonObject tx, string email)
    {
        if (tx.S("estado") == "PENDIENTE")
        {
            var charge = s.Charges[tx.S("chargeId")];
            if (charge.S("status") == "failed") tx["estado"] = "RECHAZADA";
            if (charge.S("status") != "completed") return tx.S("estado");
            foreach (var line in tx["lineas"].Objects())
            {
                var pawn = s.Pawn(line.S("folio"));
                if (Pawns.Check(pawn, line.I("idOperacion"), line.D("monto")) == null)
                    Pawns.Apply(s, pawn, line.I("idOperacion"), line.D("monto"), "PAGO EN LINEA", tx.S("idTransaccion"), charge.S("authorization"));
            }
            tx["estado"] = "APLICADA";
            tx["autorizacion"] = charge.S("authorization");
            tx["aplicada"] = J.Iso(DateTime.Now);
        }
        if (tx.S("estado") == "APLICADA" && !tx.B("notificado") && (email ?? tx.S("correo")) is { } to)
        {
            tx["notificado"] = true;
            s.Send("E-MAIL", to, $"Recibimos tu pago de ${tx.D("monto"):0.00} (autorización {tx.S("autorizacion")}, transacción {tx.S("idTransaccion")}) "
                + $"para las boletas {string.Join(", ", tx["lineas"].Objects().Select(l => l.S("folio")))}.");
        }
        return tx.S("estado");
    }

    /// <summary>Applies an Oxxo code paid at the store.</summary>
    public static void ApplyOxxo(Store s, JsonObject reference)
    {
        if (reference.S("estado") != "VIGENTE") return;
        foreach (var line in reference["partidas"].Objects())
        {
            var pawn = s.Pawn(line.S("folio"));
            if (Pawns.Check(pawn, line.I("idOperacion"), line.D("monto")) == null)
                Pawns.Apply(s, pawn, line.I("idOperacion"), line.D("monto"), "OXXO", reference.S("id"), reference.S("referencia"));
        }
        reference["estado"] = "PAGADA";
        reference["pagada"] = J.Iso(DateTime.Now);
        s.Send("E-MAIL", s.Client(reference.S("idCliente")).S("correo"), $"Recibimos en OXXO tu pago de ${reference.D("total"):0.00} (referencia {reference.S("referencia")}).");
    }

    private static IResult OxxoError(int status, string folio, string description) =>
        J.Status(status, new { folio, estado = "ERROR", descripcion = description });

    private static IResult OxxoReference(Store s, JsonNode body)
    {
        var client = s.Client(body?["cliente"].S("idCliente"));
        if (client == null) return OxxoError(404, null, "El cliente no existe.");
        var partidas = body["partidas"].Objects().ToList();
        if (partidas.Count == 0) return OxxoError(400, null, "La referencia no tiene partidas.");
        var lines = new JsonArray();
        var answer = new List<object>();
        foreach (var partida in partidas)
        {
            var pawn = s.Pawn(partida.S("idPartida"));
            if (pawn == null || pawn.S("idCliente") != client.S("idCliente")) return OxxoError(400, partida.S("idPartida"), "La boleta no es del cliente.");
            var allowed = Pawns.Allowed(Pawns.State(pawn));
            var asked = partida.S("operacion") ?? "";
            var operation = allowed.FirstOrDefault(id => asked.Length > 0 && Pawns.Names[id].StartsWith(asked, StringComparison.OrdinalIgnoreCase));
            if (operation == 0) operation = allowed.FirstOrDefault(id => id != Pawns.Payment);
            if (operation == 0) return OxxoError(400, pawn.S("folio"), "La boleta no admite pagos en OXXO.");
            // An abono is issued for the amount asked, within the pawn's range; the other operations have theirs.
            var amount = operation == Pawns.Payment ? partida.D("importeMinimo") : Pawns.Amount(pawn, operation);
            if (Pawns.Check(pawn, operation, amount) is { } why) return OxxoError(400, pawn.S("folio"), why);
            lines.Add(new JsonObject { ["folio"] = pawn.S("folio"), ["idOperacion"] = operation, ["monto"] = amount });
            object Op(int id) => allowed.Contains(id) ? new { idOperacion = id, monto = Pawns.Amount(pawn, id), tipoMoneda = "MXN" } : null;
            var late = Pawns.State(pawn) is "VENCIDA" or "COMERCIALIZACION";
            answer.Add(new
            {
                idPartida = pawn.S("folio"), operacion = Pawns.Names[operation], concepto = $"{Pawns.Names[operation]} de la boleta {pawn.S("folio")}",
                numeroSucursalPartida = pawn.I("sucursal"), importeMinimo = amount, importeMaximo = Pawns.Amount(pawn, Pawns.Discharge),
                importeTope = Pawns.Amount(pawn, Pawns.Discharge),
                operacionesDisponibles = new
                {
                    cobroRefrendo = Op(Pawns.Endorsement), cobroDesempenio = late ? null : Op(Pawns.Discharge),
                    cobroRefrendoExtemporaneo = Op(Pawns.LateEndorsement), cobroDesempenioExtemporaneo = late ? Op(Pawns.Discharge) : null,
                },
                contrato = new { codigo = pawn.I("contrato"), descripcion = pawn.S("tipoContrato") },
            });
        }
        var id = s.NextId("OX");
        var referencia = Luhn("5" + client.S("idCliente").PadLeft(6, '0') + id[2..].PadLeft(6, '0'));
        var total = lines.Objects().Sum(l => l.D("monto"));
        var created = DateTime.Now;
        s.OxxoReferences[id] = new JsonObject
        {
            ["id"] = id, ["referencia"] = referencia, ["idCliente"] = client.S("idCliente"), ["fechaCreacion"] = J.Iso(created),
            ["partidas"] = lines, ["total"] = total, ["estado"] = "VIGENTE",
        };
        s.Send("E-MAIL", client.S("correo"), $"Tu código de pago OXXO es {referencia} por ${total:0.00}. Vence en 48 horas.");
        return J.Ok(new
        {
            id, fechaCreacion = created, plataformaOrigen = "APP", plataformaDestino = "OXXO", tipoReferenciaInexistente = false,
            tipoReferencia = "OXXO", referencia, idTransaccionMIDAS = id, tiempoVigencia = "48 horas", vigente = true,
            cliente = new
            {
                idCliente = client.S("idCliente"), nombreCliente = $"{client.S("nombre")} {client.S("apellidoPaterno")}",
                tarjetaMonte = client.S("tarjetaMonte"), saldoPendiente = total, fechaUltimaTrasaccion = created,
            },
            partidas = answer,
        });
    }

    private static string Luhn(string digits)
    {
        var sum = digits.Reverse().Select((c, i) => (c - '0') * (i % 2 == 0 ? 2 : 1)).Sum(d => d > 9 ? d - 9 : d);
        return digits + (10 - sum % 10) % 10;
    }

    private static string NewCode(Store s, string idCliente)
    {
        var code = Random.Shared.Next(10000, 100000).ToString();
        s.Codes[code] = new JsonObject { ["codigo"] = code, ["idCliente"] = idCliente, ["vence"] = J.Iso(DateTime.Now.AddMinutes(10)) };
        return code;
    }

    private static JsonObject ValidCode(Store s, string code) =>
        code != null && s.Codes.TryGetValue(code, out var c) && !c.B("usado") && c.Date("vence") > DateTime.Now ? c : null;
}
