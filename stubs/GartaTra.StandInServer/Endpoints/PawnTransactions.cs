// Stand-in for the app's backends: pawn transactions (IPawnTransactionsApiDefinitions): a client's
// paid operations grouped by transaction (receipts.json and every payment recorded since), pawns'
// detail with their movements, and the voucher and statement PDFs.
using System.Text.Json.Nodes;

namespace GartaTra.StandInServer;

public static class PawnTransactions
{
    public static void Map(WebApplication app)
    {
        var api = app.MapGroup("/pawn-transactions/v1").WithAppToken();

        api.MapGet("/clients/{idClient}/movements", (string idClient, int[] operaciones, Store s) =>
        {
            lock (s)
            {
                if (s.Client(idClient) == null) return Eltenor.Error(404, "El cliente no existe.");
                var transactions = s.Receipts.Objects()
                    .Where(r => r.S("idCliente") == idClient && (operaciones.Length == 0 || operaciones.Contains(r.I("idOperacion"))))
                    .GroupBy(r => r.S("idTransaccion")).OrderByDescending(g => g.First().Date("fecha"))
                    .Select(g => new
                    {
                        idTransaccion = g.Key, numeroAutorizacion = g.First().S("autorizacion"), estado = "APLICADA",
                        fechaTransaccion = g.First().S("fecha"), aplicaImpresion = true,
                        partidas = new
                        {
                            partida = g.Select(r => new
                            {
                                prenda = new { folio = r.S("folio"), descripcion = r.S("descripcion") },
                                operacion = new { idOperacion = r.I("idOperacion"), nombreOperacion = r.S("operacion"), monto = r.D("monto") },
                            }),
                        },
                    }).ToList();
                return J.Ok(new { transacciones = new { transaccion = transactions } });
            }
        });

        api.MapGet("/pawns", (string[] folios, Store s) =>
        {
            if (folios.Length == 0) return Eltenor.Error(400, "Faltan los folios.");
            lock (s)
                return J.Ok(new { partidas = new { partida = folios.Distinct().Select(s.Pawn).Where(p => p != null).Select(Pawns.ToPartida).ToList() } });
        });

        api.MapGet("/pawns/{idPawn}/vouchers/{idTransaction}", (string idPawn, string idTransaction, Store s) =>
        {
            lock (s)
            {
                var r = s.Receipts.Objects().FirstOrDefault(r => r.S("folio") == idPawn && r.S("idTransaccion") == idTransaction);
                if (r == null) return Eltenor.Error(404, "No hay comprobante de esa transacción para la boleta.");
                var client = s.Client(r.S("idCliente"));
                var pdf = Pdf.Base64("Comprobante de pago GartaTra", new[]
                {
                    $"Cliente: {client.S("nombre")} {client.S("apellidoPaterno")} ({client.S("idCliente")})",
                    $"Boleta: {r.S("folio")} - {r.S("descripcion")}", $"Operación: {r.S("operacion")}", $"Importe: ${r.D("monto"):0.00} MXN",
                    $"Autorización: {r.S("autorizacion")}", $"Transacción: {r.S("idTransaccion")}", $"Canal: {r.S("canal")}", $"Fecha: {r.S("fecha")}",
                });
                return J.Ok(new { comprobantes = new { recibo = new[] { new { recibo = pdf } } } });
            }
        });

        api.MapGet("/pawns/{idPawn}/statement", (string idPawn, string idCliente, Store s) =>
        {
            lock (s)
            {
                var pawn = s.Pawn(idPawn);
                if (pawn == null || pawn.S("idCliente") != idCliente) return Eltenor.Error(404, "La boleta no existe o no es del cliente.");
                var client = s.Client(idCliente);
                var lines = new List<string>
                {
                    $"Cliente: {client.S("nombre")} {client.S("apellidoPaterno")} {client.S("apellidoMaterno")} ({idCliente})",
                    $"Boleta: {idPawn} - {pawn.S("descripcion")}", $"Estado: {Pawns.State(pawn)}",
                    $"Avalúo: ${pawn.D("avaluo"):0.00}   Préstamo: ${pawn.D("prestamo"):0.00}",
                    $"Ingreso: {pawn.S("ingreso")}   Límite de pago: {pawn.S("limite")}", "", "Movimientos:",
                };
                lines.AddRange(pawn["movimientos"].Objects().Select(m => $"{m.S("fecha")}  {m.S("operacion")}  ${m.D("monto"):0.00}  {m.S("tipo")}"));
                lines.AddRange(Pawns.Allowed(Pawns.State(pawn)).Select(id => $"{Pawns.Names[id]} hoy: ${Pawns.Amount(pawn, id):0.00}").Prepend(""));
                return J.Ok(new { data = Pdf.Base64("Estado de cuenta GartaTra", lines) });
            }
        });
    }
}
