// Stand-in for the app's backends: OpenPay (IOpenPayApiRequestDefinitions), a billing service that
// keeps customers, card tokens, cards and charges, plus the config function that hands out its
// private key (OpenPayTokenManager) and the 3-D Secure page a charge sends the customer to.
// A charge stays unpaid (charge_pending) unless a test's own call marks it paid (TestOnly.cs).
using System.Text;
using System.Text.Json.Nodes;

namespace GartaTra.StandInServer;

public static class OpenPay
{
    private const string Merchant = "/v1/{merchant}";

    public static IResult Error(int status, long code, string description) => J.Status(status, new
    {
        http_code = status, error_code = code, category = status == 404 || status == 409 ? "request" : code >= 2000 ? "card" : "request",
        description, request_id = Guid.NewGuid().ToString(),
    });

    public static void Map(WebApplication app)
    {
        app.MapGet("/api/ConfigValueTrigger", (string code, string type, Store s) =>
        {
            var function = s.Services["configFunction"];
            if (code != function.S("code")) return Results.Text("Unauthorized", statusCode: 401);
            return function["values"].S(type ?? "") is { } value ? Results.Text(value) : Results.Text("Not found", statusCode: 404);
        });

        var api = app.MapGroup(Merchant).AddEndpointFilter(async (context, next) =>
        {
            var s = context.HttpContext.RequestServices.GetRequiredService<Store>();
            var key = s.Services["configFunction"]["values"].S("89");
            var expected = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(key + ":"));
            if (context.HttpContext.Request.Headers.Authorization.ToString() != expected)
                return Error(401, 1002, "The api key or merchant id are invalid");
            return await next(context);
        });

        api.MapGet("/customers", (string external_id, Store s) =>
        {
            lock (s) return J.Ok(s.OpenPayCustomers.Values.Where(c => external_id == null || c.S("external_id") == external_id).ToList());
        });

        api.MapPost("/customers", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request) as JsonObject;
            lock (s)
            {
                if (body.S("name") == null) return Error(400, 1001, "name is required");
                if (body.S("external_id") is { } external && s.OpenPayCustomers.Values.Any(c => c.S("external_id") == external))
                    return Error(409, 2003, "The customer with this external_id already exists");
                var customer = new JsonObject { ["id"] = "cus" + Guid.NewGuid().ToString("N")[..17], ["creation_date"] = DateTimeOffset.Now.ToString("o") };
                foreach (var key in new[] { "name", "last_name", "email", "phone_number", "external_id" })
                    if (body.S(key) is { } value) customer[key] = value;
                customer["requires_account"] = false;
                s.OpenPayCustomers[customer.S("id")] = customer;
                return J.Ok(customer);
            }
        });

        api.MapDelete("/customers/{id}", (string id, Store s) =>
        {
            lock (s)
            {
                if (!s.OpenPayCustomers.Remove(id)) return Error(404, 1005, "The requested resource doesn't exist");
                foreach (var card in s.OpenPayCards.Values.Where(c => c.S("customer_id") == id).ToList())
                    s.OpenPayCards.Remove(card.S("id"));
                return Results.NoContent();
            }
        });

        api.MapGet("/customers/{id}/cards", (string id, Store s) =>
        {
            lock (s)
            {
                if (!s.OpenPayCustomers.ContainsKey(id)) return Error(404, 1005, "The requested resource doesn't exist");
                return J.Ok(s.OpenPayCards.Values.Where(c => c.S("customer_id") == id).Select(Public).ToList());
            }
        });

        api.MapPost("/customers/{id}/cards", async (string id, HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            lock (s)
            {
                if (!s.OpenPayCustomers.ContainsKey(id)) return Error(404, 1005, "The requested resource doesn't exist");
                if (!s.OpenPayTokens.TryGetValue(body.S("token_id") ?? "", out var token) || token.B("used"))
                    return Error(400, 1003, "The token doesn't exist or was already used");
                if (body.S("device_session_id") == null) return Error(400, 1001, "device_session_id is required");
                token["used"] = true;
                var card = (JsonObject)token["card"].Copy();
                card["id"] = "k" + Guid.NewGuid().ToString("N")[..19];
                card["customer_id"] = id;
                s.OpenPayCards[card.S("id")] = card;
                return J.Ok(Public(card));
            }
        });

        api.MapPut("/customers/{id}/cards/{cardId}", async (string id, string cardId, HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            lock (s)
            {
                if (!s.OpenPayCards.TryGetValue(cardId, out var card) || card.S("customer_id") != id)
                    return Error(404, 1005, "The requested resource doesn't exist");
                if (body.S("cvv2") is not { } cvv) return Error(400, 2006, "cvv2 is required");
                if (!cvv.All(char.IsDigit) || cvv.Length != (card.S("brand") == "american_express" ? 4 : 3))
                    return Error(422, 2009, "The CVV2 security code is invalid");
                card["cvv_ok"] = true;
                return J.Ok(Public(card));
            }
        });

        api.MapDelete("/customers/{id}/cards/{cardId}", (string id, string cardId, Store s) =>
        {
            lock (s)
            {
                if (!s.OpenPayCards.TryGetValue(cardId, out var card) || card.S("customer_id") != id)
                    return Error(404, 1005, "The requested resource doesn't exist");
                s.OpenPayCards.Remove(cardId);
                return Results.NoContent();
            }
        });

        api.MapPost("/tokens", async (HttpRequest request, Store s) =>
        {
            var body = await J.Body(request);
            var number = (body.S("card_number") ?? "").Replace(" ", "");
            if (number.Length < 13 || !number.All(char.IsDigit) || !Luhn(number)) return Error(422, 2004, "The card number verification digit is invalid");
            if (body.S("holder_name") == null) return Error(400, 1001, "holder_name is required");
            var (year, month) = (body.I("expiration_year"), body.I("expiration_month"));
            if (month is < 1 or > 12 || year <= 0) return Error(400, 1001, "The expiration date has an invalid format");
            if (new DateTime(year < 100 ? 2000 + year : year, month, 1).AddMonths(1) <= DateTime.Today) return Error(400, 2005, "The expiration date has already passed");
            var brand = number[0] == '4' ? "visa" : number[0] == '5' || number[0] == '2' ? "mastercard" : number[0] == '3' ? "american_express" : "carnet";
            if (body.S("cvv2") is not { } cvv) return Error(400, 2006, "The CVV2 security code is required");
            if (!cvv.All(char.IsDigit) || cvv.Length != (brand == "american_express" ? 4 : 3)) return Error(422, 2009, "The CVV2 security code is invalid");
            // The bank fields are fixed, and type is debit only for numbers starting with 4.
            // OpenPay instead reports the issuing bank and the card's actual type for the number
            // given.
            var card = new JsonObject
            {
                ["card_number"] = number[..6] + new string('X', number.Length - 10) + number[^4..], ["holder_name"] = body.S("holder_name"),
                ["expiration_year"] = (year % 100).ToString("00"), ["expiration_month"] = month.ToString("00"), ["allows_charges"] = true,
                ["allows_payouts"] = false, ["creation_date"] = J.Iso(DateTime.Now), ["bank_name"] = "BANCO EJEMPLO", ["bank_code"] = "002",
                ["type"] = brand == "visa" ? "debit" : "credit", ["brand"] = brand, ["cvv_ok"] = true,
            };
            var token = new JsonObject { ["id"] = "tok" + Guid.NewGuid().ToString("N")[..17], ["card"] = card };
            lock (s) s.OpenPayTokens[token.S("id")] = token;
            return J.Ok(new
            {
                id = token.S("id"),
                card = new { card_number = card.S("card_number"), holder_name = card.S("holder_name"), expiration_year = card.S("expiration_year"), expiration_month = card.S("expiration_month"), brand },
            });
        });

        api.MapGet("/charges/{id}", (string id, Store s) =>
        {
            lock (s) return s.Charges.TryGetValue(id, out var charge) ? J.Ok(charge) : Error(404, 1005, "The requested resource doesn't exist");
        });

        // The bank's 3-D Secure page: it hands the customer back to the portal; it pays nothing.
        app.MapGet("/openpay/3ds/{id}", (string id, Store s) =>
        {
            lock (s)
            {
                if (!s.Charges.TryGetValue(id, out var charge)) return Results.NotFound();
                return Results.Redirect(charge.S("redirect") ?? $"https://portal.example/pago?id={id}");
            }
        });
    }

    /// <summary>Charges a customer's saved card (its CVV2 given again since the last charge) or a
    /// fresh token. The charge starts unpaid.</summary>
    public static (JsonObject Charge, string Error) CreateCharge(Store s, HttpRequest request, string customerId, string source,
        decimal amount, string description, string orderId, string redirect)
    {
        if (customerId == null || !s.OpenPayCustomers.ContainsKey(customerId)) return (null, "El cliente de OpenPay no existe.");
        JsonObject card;
        if (s.OpenPayCards.TryGetValue(source ?? "", out var saved) && saved.S("customer_id") == customerId)
        {
            if (!saved.B("cvv_ok")) return (null, ErrorText(2006));
            saved["cvv_ok"] = false;
            card = saved;
        }
        else if (s.OpenPayTokens.TryGetValue(source ?? "", out var token) && !token.B("used"))
        {
            token["used"] = true;
            card = (JsonObject)token["card"];
        }
        else return (null, ErrorText(1005));
        if (amount <= 0) return (null, ErrorText(1012));
        // The gateway's transaction is the charge: the app asks OpenPay for it by the transaction's id.
        var id = orderId ?? "tr" + Guid.NewGuid().ToString("N")[..18];
        var now = DateTimeOffset.Now.ToString("o");
        // Here amount is rounded to whole pesos, and the exact sum is kept in monto. OpenPay
        // itself reports a charge's amount as a decimal with cents.
        var charge = new JsonObject
        {
            ["id"] = id, ["operation_type"] = "in", ["transaction_type"] = "charge", ["status"] = "charge_pending", ["conciliated"] = false,
            ["creation_date"] = now, ["operation_date"] = now, ["description"] = description, ["order_id"] = orderId,
            ["card"] = Public(card), ["customer_id"] = customerId, ["amount"] = (long)Math.Round(amount), ["monto"] = amount,
            ["fee"] = new JsonObject { ["amount"] = 0, ["tax"] = 0, ["currency"] = "MXN" },
            ["payment_method"] = new JsonObject { ["type"] = "redirect", ["url"] = $"{request.Base()}/openpay/3ds/{id}" },
            ["currency"] = "MXN", ["method"] = "card",
        };
        if (redirect != null) charge["redirect"] = redirect;
        charge["card"]["customer_id"] = customerId;
        s.Charges[id] = charge;
        if (s.NextChargeResult is { } answer)
        {
            s.NextChargeResult = null;
            TestOnly.Settle(s, charge, answer);
        }
        return (charge, null);
    }

    private static string ErrorText(long code) => code switch
    {
        2006 => "El código de seguridad de la tarjeta (CVV2) no fue proporcionado.",
        1012 => "El monto de la transacción está fuera de los límites permitidos.",
        _ => "La tarjeta no existe.",
    };

    private static JsonObject Public(JsonObject card)
    {
        var copy = (JsonObject)card.Copy();
        copy.Remove("cvv_ok");
        return copy;
    }

    private static bool Luhn(string number) =>
        number.Reverse().Select((c, i) => (c - '0') * (i % 2 == 1 ? 2 : 1)).Sum(d => d > 9 ? d - 9 : d) % 10 == 0;
}
