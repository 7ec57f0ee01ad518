// Stand-in for the app's backends: the GartaTraFase2 saved-cards service
// (IGartaTraFase2ApiRequestDefinitions), which keeps the customer's OpenPay cards with their labels.
using System.Text.Json.Nodes;

namespace GartaTra.StandInServer;

public static class Fase2
{
    public static IResult Error(int status, string description) => J.Status(status, new
    {
        code = status.ToString(), message = description,
        @object = new { codigoError = status.ToString(), descripcionError = description, tipoError = "NEGOCIO", severidad = 1 },
    });

    public static void Map(WebApplication app)
    {
        var api = app.MapGroup("/gartatra/v1").AddEndpointFilter(async (context, next) =>
        {
            var s = context.HttpContext.RequestServices.GetRequiredService<Store>();
            if (context.HttpContext.Request.Headers["x-api-key"] != s.Services.S("fase2ApiKey"))
                return J.Status(403, new { message = "Forbidden" });
            return await next(context);
        });

        api.MapGet("/tarjetas/cliente/{id}", (string id, Store s) =>
        {
            lock (s)
            {
                if (s.Client(id) == null) return Error(404, "El cliente no existe.");
                var cards = s.Fase2Cards.Values.Where(c => c["cliente"].S("idCliente") == id).ToList();
                return J.Ok(new { code = "200", message = cards.Count == 0 ? "El cliente no tiene tarjetas." : "OK", @object = cards });
            }
        });

        api.MapPost("/tarjeta", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request) as JsonObject;
            lock (s)
            {
                var idCliente = body?["cliente"].S("idCliente");
                if (s.Client(idCliente) == null) return Error(404, "El cliente no existe.");
                if (!s.OpenPayCards.TryGetValue(body.S("id_openpay") ?? "", out var openpay)) return Error(400, "La tarjeta no está registrada en OpenPay.");
                if (s.Fase2Cards.ContainsKey(openpay.S("id"))) return Error(409, "La tarjeta ya está guardada.");
                var brand = openpay.S("brand").Replace('_', ' ').ToUpperInvariant();
                var debit = openpay.S("type") == "debit";
                var card = new JsonObject
                {
                    ["id_openpay"] = openpay.S("id"), ["digitos"] = openpay.S("card_number")[^4..], ["alias"] = body.S("alias") ?? $"{brand} {openpay.S("card_number")[^4..]}",
                    ["fechaAlta"] = J.Iso(DateTime.Now), ["fechaModificacion"] = J.Iso(DateTime.Now),
                    ["tipo"] = new JsonObject { ["id"] = brand == "VISA" ? 1 : 2, ["descripcionCorta"] = brand, ["descripcion"] = $"Tarjeta {brand}" },
                    ["tipoTarjeta"] = new JsonObject { ["id"] = debit ? 1 : 2, ["descripcionCorta"] = debit ? "DÉBITO" : "CRÉDITO", ["descripcion"] = debit ? "Tarjeta de débito" : "Tarjeta de crédito" },
                    ["estatus"] = new JsonObject { ["id"] = 1, ["descripcionCorta"] = "ACTIVA", ["descripcion"] = "Tarjeta activa" },
                    ["token"] = body.S("token") ?? openpay.S("id"),
                    ["cliente"] = new JsonObject { ["fechaAlta"] = J.Iso(DateTime.Now), ["idCliente"] = idCliente, ["nombreTitular"] = openpay.S("holder_name") },
                };
                s.Fase2Cards[card.S("id_openpay")] = card;
                return J.Ok(new { code = "200", message = "Tarjeta guardada.", @object = card });
            }
        });

        api.MapDelete("/tarjeta/{id}", (string id, Store s) =>
        {
            lock (s)
            {
                if (!s.Fase2Cards.Remove(id, out var card)) return Error(404, "La tarjeta no existe.");
                return J.Ok(new { code = "200", message = "Tarjeta eliminada.", @object = card });
            }
        });
    }
}
