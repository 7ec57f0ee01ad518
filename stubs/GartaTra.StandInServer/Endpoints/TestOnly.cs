// Stand-in for the app's backends: calls that only tests make, standing for what happens outside
// the app: the bank confirms or declines a charge, a customer pays an Oxxo code at the store; and
// what the servers sent (SMS, e-mails), so a test can read a code.
namespace GartaTra.StandInServer;

public static class TestOnly
{
    public static void Map(WebApplication app)
    {
        app.MapPost("/test/openpay/charges/{id}/{result}", (string id, string result, Store s) =>
        {
            lock (s)
            {
                if (!s.Charges.TryGetValue(id, out var charge)) return OpenPay.Error(404, 1005, "The requested resource doesn't exist");
                if (result is not ("paid" or "failed")) return Results.BadRequest(new { message = "Use paid or failed." });
                if (charge.S("status") != "charge_pending") return Results.Conflict(new { message = $"The charge is already {charge.S("status")}." });
                Settle(s, charge, result);
                return J.Ok(charge);
            }
        });

        // The bank's answer to the next charge, given as the charge is made (a card with no 3-D Secure step).
        app.MapPost("/test/openpay/next-charge/{result}", (string result, Store s) =>
        {
            if (result is not ("paid" or "failed")) return Results.BadRequest(new { message = "Use paid or failed." });
            lock (s) s.NextChargeResult = result;
            return Results.Ok();
        });

        app.MapPost("/test/oxxo/{referencia}/paid", (string referencia, Store s) =>
        {
            lock (s)
            {
                var reference = s.OxxoReferences.Values.FirstOrDefault(r => r.S("referencia") == referencia);
                if (reference == null) return Results.NotFound(new { message = "The reference doesn't exist." });
                if (reference.S("estado") != "VIGENTE") return Results.Conflict(new { message = "The reference was already paid." });
                Eltenor.ApplyOxxo(s, reference);
                return J.Ok(reference);
            }
        });

        app.MapGet("/test/messages", (Store s) => { lock (s) return J.Ok(s.Messages.ToList()); });
    }

    /// <summary>The bank confirms (paid) or declines (failed) the charge; its transaction is applied.</summary>
    public static void Settle(Store s, System.Text.Json.Nodes.JsonObject charge, string result)
    {
        charge["status"] = result == "paid" ? "completed" : "failed";
        charge["operation_date"] = DateTimeOffset.Now.ToString("o");
        if (result == "paid") charge["authorization"] = Random.Shared.Next(100000, 1000000).ToString();
        else charge["error_message"] = "The card was declined by the bank";
        var tx = s.Transactions.Values.FirstOrDefault(t => t.S("chargeId") == charge.S("id"));
        if (tx != null) Eltenor.ApplyTransaction(s, tx, null);
    }
}
