// Stand-in for the app's backends: the gateway's smaller services: e-mail
// (IEltenorApiComunicacion), notification token registry (IEltenorApiV2), journey (IJourneyApi),
// payments query (IMsConsultaPagos) and no-exhibition certificates (IMsOfertas).
using System.Text.Json.Nodes;

namespace GartaTra.StandInServer;

/// <summary>
/// Maps minimal API routes that answer e-mail sends, device token registration, journey steps, risk
/// cache deletion, payment lookups and no-exhibition certificates from the shared Store, reading
/// and changing it under a lock on it. A journey starts at idEstado 1 when no folioJourney is sent,
/// and each later next or jump raises it by one, naming the state PASO_n when none is given (1
/// becomes 2 and PASO_2). The payment lookup takes a card transaction before an OXXO reference,
/// matching either of their ids. Certificates are issued only for VENCIDA or COMERCIALIZACION
/// pawns, cost 5% of the loan, and move the payment limit to today plus 15 days and the sale date
/// to today plus 30.
/// </summary>
public static class ApiServices
{
    private static readonly object Info = new { code = "200", status = "OK", message = "Operación exitosa" };

    public static void Map(WebApplication app)
    {
        app.MapPost("/api/comunicacion/v1/solicitud/mensaje", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            var to = body?["destinatario"].S("email");
            if (to == null || !to.Contains('@')) return Eltenor.Error(400, "El destinatario no es válido.");
            if (body.S("tipoMensaje") is { } type && type != "EMAIL") return Eltenor.Error(400, $"El tipo de mensaje {type} no existe.");
            var fields = (body["template"]?["metadata"] as JsonObject)?.Where(p => p.Value != null).Select(p => $"{p.Key}={p.Value}") ?? Enumerable.Empty<string>();
            lock (s) s.Send("E-MAIL", to, $"{body["datosEmail"].S("asunto") ?? "(sin asunto)"} [plantilla {body["template"].S("id")}] {string.Join("; ", fields)}");
            return J.Ok(new { mensaje = new { messageId = Guid.NewGuid().ToString() }, info = new { code = "200", status = "OK", message = "Mensaje enviado." } });
        });

        app.MapPost("/api/cuentaDigital/v1/token/establecerClienteGartaTra", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request) as JsonObject;
            lock (s)
            {
                var id = body.S("idCliente");
                if (s.Client(id) == null) return Eltenor.Error(404, "El cliente no existe.");
                s.DeviceTokens[id] = (JsonObject)body.Copy();
                return J.Ok(new { code = "200", status = "OK", message = "Token registrado." });
            }
        });

        app.MapPost("/api/journey/v1/customer/journey/next", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            if (body.S("idAplicacion") == null) return Eltenor.Error(400, "Falta idAplicacion.");
            lock (s)
            {
                JsonObject journey;
                if (body.S("folioJourney") is not { } folio)
                {
                    journey = new JsonObject { ["folioJourney"] = s.NextId("J"), ["idEstado"] = "1", ["estado"] = "INICIO", ["experiencia"] = "SIMULADOR", ["necesidad"] = "PRESTAMO" };
                    s.Journeys[journey.S("folioJourney")] = journey;
                }
                else if (!s.Journeys.TryGetValue(folio, out journey)) return Eltenor.Error(404, "El journey no existe.");
                else Move(journey, body.S("estado"));
                journey["tag"] = body.S("tag");
                return Journey(journey);
            }
        });

        app.MapPost("/api/journey/v1/customer/journey/jump", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            lock (s)
            {
                if (!s.Journeys.TryGetValue(body.S("folioJourney") ?? "", out var journey)) return Eltenor.Error(404, "El journey no existe.");
                if (body["jump"]?["to"].S("estado") is not { } to) return Eltenor.Error(400, "Falta el estado destino del salto.");
                Move(journey, to);
                return Journey(journey);
            }
        });

        app.MapDelete("/api/riesgos/v1/cache/{idCliente}", (string idCliente, Store s) =>
        {
            lock (s) return s.Client(idCliente) == null ? Eltenor.Error(404, "El cliente no existe.") : J.Ok(new { info = Info });
        });

        app.MapGet("/api/pagos/v1/prendario/consulta/aplicacion/{proveedor}/{operacion}", (string proveedor, string operacion, Store s) =>
        {
            IResult Missing(int status, string why) => J.Status(status, new { id = operacion, estado = "NO_ENCONTRADO", descripcion = why });
            if (proveedor is not ("OPENPAY" or "OXXO")) return Missing(400, $"El proveedor {proveedor} no existe.");
            lock (s)
            {
                var tx = s.Transactions.Values.FirstOrDefault(t => t.S("idTransaccion") == operacion || t.S("chargeId") == operacion);
                var oxxo = s.OxxoReferences.Values.FirstOrDefault(r => r.S("id") == operacion || r.S("referencia") == operacion);
                var record = tx ?? oxxo;
                if (record == null) return Missing(404, "La operación no existe.");
                if (tx != null) Eltenor.ApplyTransaction(s, tx, null);
                var client = s.Client(record.S("idCliente"));
                var applied = tx != null ? tx.S("estado") == "APLICADA" : oxxo.S("estado") == "PAGADA";
                var total = record.D(tx != null ? "monto" : "total");
                return J.Ok(new
                {
                    id = operacion, fechaCreacion = record.S(tx != null ? "fecha" : "fechaCreacion"), fechaOperacion = record.S(tx != null ? "fecha" : "fechaCreacion"),
                    fechaAplicacion = applied ? record.S(tx != null ? "aplicada" : "pagada") : null, fechaActualizacion = DateTime.Now,
                    canal = "APP", plataformaDestino = tx != null ? "OPENPAY" : "OXXO", tipoReferencia = tx != null ? "TARJETA" : "OXXO",
                    referencia = tx != null ? tx.S("chargeId") : oxxo.S("referencia"), idTransaccionMIDAS = record.S(tx != null ? "idTransaccion" : "id"),
                    vigente = !applied && (tx != null ? tx.S("estado") == "PENDIENTE" : true), montoTotal = total, moneda = "MXN",
                    autorizacion = tx?.S("autorizacion"),
                    cliente = new { idCliente = client.I("idCliente"), nombreCliente = $"{client.S("nombre")} {client.S("apellidoPaterno")}", tarjetaMonte = client.S("tarjetaMonte"), saldoPendiente = applied ? 0 : total },
                    partidas = record[tx != null ? "lineas" : "partidas"].Objects().Select(l =>
                    {
                        var pawn = s.Pawn(l.S("folio"));
                        return new
                        {
                            idPartida = int.TryParse(l.S("folio"), out var f) ? f : 0, operacion = Pawns.Names[l.I("idOperacion")],
                            concepto = $"{Pawns.Names[l.I("idOperacion")]} de la boleta {l.S("folio")}", importe = l.D("monto"), idOperacion = l.I("idOperacion"),
                            tipoContrato = pawn.S("tipoContrato"), estadoPrenda = Pawns.State(pawn), ramo = pawn.S("ramo"), subramo = pawn.S("subramo"),
                            sucursal = pawn.I("sucursal"), importeTransaccion = l.D("monto"),
                        };
                    }),
                    plataformaOrigen = "APP", metodo = tx != null ? "TARJETA" : "EFECTIVO", tipoTransaccion = "PAGO", idTransaccion = record.S(tx != null ? "idTransaccion" : "id"),
                    estatus = tx == null ? (applied ? "APLICADO" : "PENDIENTE") : tx.S("estado") switch { "APLICADA" => "APLICADO", "RECHAZADA" => "RECHAZADO", _ => "PENDIENTE" },
                    estadoTransaccion = tx != null ? s.Charges[tx.S("chargeId")].S("status") : oxxo.S("estado"),
                });
            }
        });

        app.MapPost("/api/productos/v1.0.0/certificados", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            lock (s)
            {
                var pawn = s.Pawn(body?["partida"].S("folio"));
                if (pawn == null) return Eltenor.Error(404, "La boleta no existe.");
                var state = Pawns.State(pawn);
                if (state is not ("VENCIDA" or "COMERCIALIZACION")) return Eltenor.Error(400, "El certificado solo se emite para boletas vencidas o en comercialización.");
                var before = pawn.Date("comercializacion");
                var now = DateTime.Now;
                var amount = J.Money(pawn.D("prestamo") * 0.05m);
                pawn["limite"] = J.Iso(DateTime.Today.AddDays(15));
                pawn["comercializacion"] = J.Iso(DateTime.Today.AddDays(30));
                var folio = s.NextId("CNE");
                pawn["movimientos"].AsArray().Add(new JsonObject
                {
                    ["fecha"] = J.Iso(now), ["operacion"] = "Certificado de No Exhibición", ["sucursal"] = pawn.I("sucursal"), ["monto"] = amount,
                    ["idOperacion"] = 1018, ["tipo"] = "CNE", ["estadoPrenda"] = Pawns.State(pawn),
                });
                return J.Ok(new
                {
                    partida = pawn.S("folio"), importePartida = (int)pawn.D("prestamo"), operacion = new { idOperacion = 1018, tipoOperacion = "CNE" },
                    certificado = new
                    {
                        canal = body.S("canal") ?? "APP", fecha = now.ToString("yyyy-MM-dd"), fechaComercializacionAnterior = before.ToString("yyyy-MM-dd"),
                        fechaComercializacionNueva = pawn.Date("comercializacion").ToString("yyyy-MM-dd"), fechaLimitePagoNueva = pawn.Date("limite").ToString("yyyy-MM-dd"),
                        folioCNE = folio, hora = now.ToString("HH:mm:ss"), importeCNE = amount, importePrestamo = pawn.D("prestamo"),
                        numCertificado = int.Parse(folio[3..]), sucursal = body.I("sucursal") is > 0 and var b ? b : pawn.I("sucursal"),
                        usuario = body.S("usuario"), idUsuario = body.S("idUsuario"), porcentajeCNE = 5,
                        diasPreviosComercializacion = (int)(before.Date - DateTime.Today).TotalDays,
                    },
                    info = Info,
                });
            }
        });
    }

    private static void Move(JsonObject journey, string state)
    {
        journey["idEstado"] = (journey.I("idEstado") + 1).ToString();
        journey["estado"] = state ?? $"PASO_{journey.S("idEstado")}";
    }

    private static IResult Journey(JsonObject journey) => J.Ok(new
    {
        folioJourney = journey.S("folioJourney"), fechaUltimaInteraccion = DateTime.Now, idEstado = journey.S("idEstado"), estado = journey.S("estado"),
        experiencia = journey.S("experiencia"), necesidad = journey.S("necesidad"), info = Info,
    });
}
