// Stand-in for the app's backends: the pawn lender's rules for a pawn (its state, the operations it
// allows and what each costs), and what a payment changes.
using System.Text.Json.Nodes;

namespace GartaTra.StandInServer;

public static class Pawns
{
    public const int Endorsement = 8, Discharge = 148, Payment = 116, LateEndorsement = 198;
    public const decimal MonthlyRate = 0.05m, LateSurcharge = 1.10m;

    public static readonly Dictionary<int, string> Names = new()
    {
        [Endorsement] = "Refrendo", [Discharge] = "Desempeño", [Payment] = "Abono", [LateEndorsement] = "Refrendo Extemporáneo",
    };

    /// <summary>The state each criterioBoleta asks for: the app sends its BalanceType's number (Active,
    /// Due, Expired, ToExpire, ExtemporaneousEndorsement, Merchant, Excess).</summary>
    private static readonly string[] Criteria = { "ACTIVA", "POR_VENCER", "VENCIDA", "POR_VENCER", "VENCIDA", "COMERCIALIZACION", "DEMASIA" };

    /// <summary>The state a criterioBoleta asks for, or "" when it names none.</summary>
    public static string Criterion(string criterion) =>
        int.TryParse(criterion, out var n) && n >= 0 && n < Criteria.Length ? Criteria[n] : "";

    public static string State(JsonObject pawn)
    {
        if (pawn.B("liquidada")) return "DESEMPENADA";
        if (pawn["demasia"] != null) return "DEMASIA";
        var today = DateTime.Today;
        if (today >= pawn.Date("comercializacion").Date) return "COMERCIALIZACION";
        if (today > pawn.Date("limite").Date) return "VENCIDA";
        return (pawn.Date("limite").Date - today).TotalDays <= 7 ? "POR_VENCER" : "ACTIVA";
    }

    public static int[] Allowed(string state) => state switch
    {
        "ACTIVA" or "POR_VENCER" => new[] { Endorsement, Discharge, Payment },
        "VENCIDA" => new[] { LateEndorsement, Discharge },
        "COMERCIALIZACION" => new[] { Discharge },
        _ => Array.Empty<int>(),
    };

    /// <summary>Interest owed: the monthly rate on the loan for each month or part since the last
    /// endorsement, one month at least.</summary>
    public static decimal Interest(JsonObject pawn)
    {
        var months = Math.Max(1, (int)Math.Ceiling((DateTime.Now - pawn.Date("ingreso")).TotalDays / 30));
        return J.Money(pawn.D("prestamo") * MonthlyRate * months);
    }

    /// <summary>What an operation costs today (for an abono, the least it may be).</summary>
    public static decimal Amount(JsonObject pawn, int operation)
    {
        var interest = Interest(pawn);
        var late = State(pawn) is "VENCIDA" or "COMERCIALIZACION";
        return operation switch
        {
            Endorsement or Payment => interest,
            LateEndorsement => J.Money(interest * LateSurcharge),
            Discharge => pawn.D("prestamo") + (late ? J.Money(interest * LateSurcharge) : interest),
            _ => 0m,
        };
    }

    /// <summary>Why a payment of this amount can't be made, or null when it can.</summary>
    public static string Check(JsonObject pawn, int operation, decimal amount)
    {
        if (pawn == null) return "La boleta no existe.";
        var folio = pawn.S("folio");
        var state = State(pawn);
        if (state == "DESEMPENADA") return $"La boleta {folio} ya fue desempeñada.";
        if (!Allowed(state).Contains(operation))
            return $"La operación {operation} no está disponible para la boleta {folio}.";
        var expected = Amount(pawn, operation);
        if (operation == Payment)
        {
            var max = Amount(pawn, Discharge);
            return amount < expected || amount > max ? $"El abono a la boleta {folio} debe ser de {expected:0.00} a {max:0.00}." : null;
        }
        return Math.Abs(amount - expected) > 0.01m ? $"El importe de {Names[operation]} de la boleta {folio} es {expected:0.00}." : null;
    }

    /// <summary>Applies a checked payment: moves the dates, lowers the loan or settles the pawn,
    /// and records the movement and the receipt.</summary>
    public static void Apply(Store store, JsonObject pawn, int operation, decimal amount, string channel, string transaction, string authorization)
    {
        var interest = Interest(pawn);
        if (operation == Discharge)
            pawn["liquidada"] = true;
        else
        {
            if (operation == Payment)
                pawn["prestamo"] = J.Money(pawn.D("prestamo") + interest - amount);
            pawn["ingreso"] = J.Iso(DateTime.Now);
            pawn["limite"] = J.Iso(DateTime.Today.AddDays(30));
            pawn["comercializacion"] = J.Iso(DateTime.Today.AddDays(45));
            if (pawn.D("prestamo") <= 0) pawn["liquidada"] = true;
        }
        var now = J.Iso(DateTime.Now);
        (pawn["movimientos"] ??= new JsonArray()).AsArray().Add(new JsonObject
        {
            ["fecha"] = now, ["operacion"] = Names[operation], ["sucursal"] = pawn.I("sucursal"), ["monto"] = amount,
            ["idOperacion"] = operation, ["tipo"] = channel, ["estadoPrenda"] = State(pawn),
        });
        store.Receipts.Add(new JsonObject
        {
            ["idTransaccion"] = transaction, ["idCliente"] = pawn.S("idCliente"), ["folio"] = pawn.S("folio"),
            ["descripcion"] = pawn.S("descripcion"), ["operacion"] = Names[operation], ["idOperacion"] = operation,
            ["monto"] = amount, ["fecha"] = now, ["autorizacion"] = authorization, ["canal"] = channel,
        });
    }

    /// <summary>A pawn in the shape of PartidaResponse.partidas.partida[].</summary>
    public static object ToPartida(JsonObject pawn)
    {
        var state = State(pawn);
        var allowed = Allowed(state);
        var demasia = pawn["demasia"] as JsonObject;
        return new
        {
            prenda = new
            {
                folio = pawn.S("folio"), sucursal = pawn.I("sucursal"), ramo = pawn.S("ramo"), subramo = pawn.S("subramo"),
                descripcion = pawn.S("descripcion"), montoAvaluo = pawn.D("avaluo"), montoPrestamo = pawn.D("prestamo"),
                tipoContrato = pawn.S("tipoContrato"), operable = allowed.Length > 0,
            },
            condiciones = new
            {
                fechaIngreso = pawn.S("ingreso"), fechaLimitePago = pawn.S("limite"), fechaComercializacion = pawn.S("comercializacion"),
                fechaIngresoDeposito = pawn.S("ingreso"), fechaVencimiento = pawn.S("limite"),
                operacionExtemporanea = state is "VENCIDA" or "COMERCIALIZACION",
                tipoSemaforo = state switch { "ACTIVA" => "VERDE", "POR_VENCER" => "AMARILLO", _ => "ROJO" },
                contrato = pawn.I("contrato"),
            },
            operacionesDisponibles = new
            {
                operacionDisponible = Names.Keys.Select(id => new
                {
                    aplicable = allowed.Contains(id),
                    detalleAplicable = allowed.Contains(id) ? "Disponible" : $"No disponible en estado {state}",
                    idOperacion = id, nombreOperacion = Names[id], montoVisible = id != Payment,
                }),
            },
            movimientos = new
            {
                movimiento = pawn["movimientos"].Objects().Select(m => new
                {
                    timestampOperacion = m.S("fecha"), operacion = m.S("operacion"), sucursal = m.I("sucursal"), monto = m.D("monto"),
                    idOperacion = m.I("idOperacion"), tipo = m.S("tipo"), estadoPrenda = m.S("estadoPrenda"),
                }),
            },
            operaciones = new { operacion = allowed.Select(id => new { tipoOperacion = Names[id], monto = Amount(pawn, id) }) },
            demasia = demasia == null ? null : new
            {
                fechaFinVenta = demasia.S("fin"), fechaInicioVigencia = demasia.S("inicio"), fechaVenta = demasia.S("venta"),
                importeDemasia = demasia.D("importeDemasia"), importeVenta = demasia.D("importeVenta"),
                productos = new { productoMonto = demasia["productos"].Copy() },
            },
        };
    }
}
