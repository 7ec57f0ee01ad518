// Stand-in for the app's backends: appraisal and loan offers (IEltenorApi.GetAvaluos and
// GetOfertas). The appraisal prices the item from the catalogs and the request; the offers spread
// the amount the app sends back over the terms of the contract type it names.
using System.Text.Json.Nodes;

namespace GartaTra.StandInServer;

public static class Appraisal
{
    /// <summary>Share of the commercial value that is appraised, and of the appraisal that is lent.</summary>
    public const decimal AppraisedShare = 0.80m, DefaultLoanShare = 0.75m;

    /// <summary>Terms (months to pay, endorsements) and monthly rate of each contract type.</summary>
    private static readonly Dictionary<string, (decimal Rate, (int Months, int Endorsements)[] Terms)> Contracts = new(StringComparer.OrdinalIgnoreCase)
    {
        ["Refrendo"] = (0.05m, new[] { (1, 12), (2, 6), (3, 4) }),
        ["Empenio"] = (0.045m, new[] { (3, 0), (6, 0) }),
        ["Credit"] = (0.022m, new[] { (6, 0), (12, 0), (18, 0), (24, 0), (36, 0) }),
        ["LoanCaptation"] = (0.035m, Enumerable.Range(1, 12).Select(m => (m, 0)).ToArray()),
    };

    public static void Map(WebApplication app)
    {
        app.MapPost("/api/avaluos/v1/avaluo", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            lock (s)
            {
                var (kind, value, gramPrice, error) = Price(s, body?["bien"]);
                if (error != null) return Eltenor.Error(400, error);
                var appraised = J.Money(value * AppraisedShare);
                var rating = body["informacionCliente"]?["calificacion"].D("aforo") ?? 0;
                var share = rating is > 0 and <= 1 ? rating : rating is > 1 and <= 100 ? rating / 100 : DefaultLoanShare;
                return J.Ok(Answer(body, kind, value, gramPrice, appraised, J.Money(appraised * share), Array.Empty<object>(), null));
            }
        });

        app.MapPost("/api/ofertas/v1/experiencia/credito/recomendacion", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            lock (s)
            {
                var bien = body?["bien"];
                var detail = new[] { "alhajas", "monedas", "relojes", "autos", "varios" }.Select(k => bien?[k]).OfType<JsonObject>().FirstOrDefault();
                if (detail == null) return Eltenor.Error(400, "El bien no trae detalle.");
                var amount = detail["detalle"].D("montoAvaluo");
                if (amount <= 0) amount = detail.D("avaluo");
                if (amount <= 0) return Eltenor.Error(400, "El monto del avalúo debe ser mayor a cero.");
                var contract = detail["detalle"].S("tipoContrato") ?? "Refrendo";
                if (!Contracts.TryGetValue(contract, out var terms)) return Eltenor.Error(400, $"El tipo de contrato {contract} no existe.");
                var monthly = J.Money(amount * terms.Rate);
                var offers = terms.Terms.Select(t => new
                {
                    ofertasRecomendaciones = new
                    {
                        ofertasBase = new
                        {
                            tipoProducto = contract, descripcionOferta = $"Préstamo a {t.Months} {(t.Months == 1 ? "mes" : "meses")}",
                            montoPrestamo = new { montoMinimo = J.Money(amount / 2), montoMaximo = amount, montoBase = amount },
                            tasaInteres = terms.Rate * 100, plazoDesempenio = t.Months, plazoRefrendo = 30, numeroRefrendos = t.Endorsements,
                            tipoPeriodo = "MENSUAL", catAnual = J.Money(((decimal)Math.Pow(1 + (double)terms.Rate, 12) - 1) * 116),
                            catMensual = terms.Rate * 116, catDiario = J.Money(terms.Rate * 116 / 30), aforoActual = DefaultLoanShare * 100,
                            guidOfertaBase = Guid.NewGuid().ToString(), totalPagar = J.Money(amount + monthly * t.Months), interesMensual = monthly,
                        },
                    },
                });
                return J.Ok(Answer(body, contract, amount, 0, amount, amount, offers, s.NextId("SIM")));
            }
        });
    }

    /// <summary>The item's commercial value from the catalogs and the request.</summary>
    private static (string Kind, decimal Value, decimal GramPrice, string Error) Price(Store s, JsonNode bien)
    {
        var catalogs = s.Catalogs;
        decimal Gram(string quality) => catalogs["kilates"].Objects().FirstOrDefault(k => k.S("calidad") == quality)?.D("precioGramo") ?? 0;
        if (bien?["alhajas"] is JsonObject jewel)
        {
            if (jewel.S("metal") != "AU") return (null, 0, 0, "Solo se valúan alhajas de oro (AU).");
            var gram = Gram(jewel.S("kilataje"));
            if (gram == 0) return (null, 0, 0, "El kilataje no existe.");
            var making = catalogs["hechuras"].Objects().FirstOrDefault(h => h.S("abreviatura") == jewel.S("rango"));
            if (making == null) return (null, 0, 0, "La condición de la alhaja no existe.");
            if (jewel.D("gramaje") <= 0) return (null, 0, 0, "El peso debe ser mayor a cero.");
            return ("ALHAJAS", gram * jewel.D("gramaje") * making.D("factor"), gram, null);
        }
        if (bien?["monedas"] is JsonObject coins)
        {
            // A family with a price per gram (silver) goes by the weight sent, with no type or quantity.
            var perGram = catalogs["monedas"]["rangos"].Objects().FirstOrDefault(r => r.S("id") == coins.S("rango")).D("precioGramo");
            if (perGram > 0)
                return ("MONEDAS", perGram * coins.D("gramaje"), perGram, null);
            var type = catalogs["monedas"]["tipos"].Objects().FirstOrDefault(t => t.S("id") == coins.S("tipo"));
            if (type == null) return (null, 0, 0, "El tipo de moneda no existe.");
            return ("MONEDAS", type.D("precio") * Math.Max(1, coins.I("cantidadMonedas")), 0, null);
        }
        if (bien?["relojes"] is JsonObject watch)
        {
            if (watch.I("subramo") != 56)
                return watch.D("avaluo") > 0 ? ("RELOJES", watch.D("avaluo"), 0, null) : (null, 0, 0, "Falta el precio del reloj.");
            var gram = Gram(watch.S("kilataje"));
            if (gram == 0 || watch.D("gramaje") <= 0) return (null, 0, 0, "Faltan el kilataje o el peso del reloj de oro.");
            return ("RELOJES", gram * watch.D("gramaje"), gram, null);
        }
        if (bien?["autos"] is JsonObject car)
            return car.D("avaluo") > 0 ? ("AUTOS", car.D("avaluo"), 0, null) : (null, 0, 0, "Falta el precio del auto.");
        if (bien?["varios"] is JsonObject item)
        {
            if (item.S("id") is not { } id) return item.D("avaluo") > 0 ? ("VARIOS", item.D("avaluo"), 0, null) : (null, 0, 0, "Falta el artículo.");
            var node = Find(catalogs["registro"], id);
            return node?["precio"] != null ? ("VARIOS", node.D("precio"), 0, null) : (null, 0, 0, "El artículo no existe en el catálogo.");
        }
        return (null, 0, 0, "El bien no trae detalle.");
    }

    private static JsonObject Find(JsonNode node, string id) => node switch
    {
        JsonObject o when o.S("_id") == id => o,
        JsonObject o => o.Select(p => Find(p.Value, id)).FirstOrDefault(n => n != null),
        JsonArray a => a.Select(n => Find(n, id)).FirstOrDefault(n => n != null),
        _ => null,
    };

    private static object Answer(JsonNode body, string kind, decimal value, decimal gramPrice, decimal appraised, decimal loan, IEnumerable<object> offers, string folio)
    {
        static object Money(decimal v) => new { moneda = "MXN", valor = v, avaluo = v };
        return new
        {
            personaJuridica = "FISICA", tipoAvaluo = kind,
            valoresActuales = new
            {
                fechaValor = DateTime.Today.ToString("yyyy-MM-dd"), precioMetal = Money(gramPrice), valorMonte = Money(appraised),
                valorComercial = Money(J.Money(value)), valorReferencia = Money(appraised), prestamoAutorizado = Money(loan),
                importeGramo = Money(gramPrice), avaluo = Money(appraised),
            },
            guidAvaluo = Guid.NewGuid().ToString(),
            referenciasAvaluo = new[] { new { fuenteReferencia = "Catálogos GartaTra", fechaActualizacionReferencia = DateTime.Today.ToString("yyyy-MM-dd") } },
            avaluoComplementario = new { habilitado = false, rangoInferior = "0", rangoSuperior = "0" },
            ofertas = offers, idCliente = body["informacionCliente"].I("idCliente"), folio,
        };
    }
}
