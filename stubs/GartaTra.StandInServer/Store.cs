// Stand-in for the app's backends: the state every area shares, in memory, seeded from data/*.json.
// Dates in the seed files are day offsets from the day the server starts, so each pawn keeps its
// state whatever the day.
using System.Text.Json.Nodes;

namespace GartaTra.StandInServer;

public class Store
{
    public JsonArray Users, Clients, Pawns, Receipts, Branches;
    public JsonObject Catalogs, Content, RemoteConfig, Services, PostalCodes;

    /// <summary>Runtime records, each keyed by its id.</summary>
    public readonly Dictionary<string, JsonObject> Transactions = new(), OxxoReferences = new(), Codes = new(),
        Journeys = new(), DeviceTokens = new(), Hub = new(), OpenPayCustomers = new(), OpenPayCards = new(),
        OpenPayTokens = new(), Charges = new(), Fase2Cards = new(), AppTokens = new();

    /// <summary>Every SMS and e-mail the servers would have sent, in order.</summary>
    public readonly List<JsonObject> Messages = new();

    /// <summary>The bank's answer to the next charge, set only by a test's own call; null leaves it unpaid.</summary>
    public string NextChargeResult;

    private int _sequence = 1000;

    public string NextId(string prefix = "") => prefix + Interlocked.Increment(ref _sequence);

    public static Store Load(string folder)
    {
        JsonNode Read(string name) => JsonNode.Parse(File.ReadAllText(Path.Combine(folder, name)));
        var branches = Read("branches.json");
        var services = Read("services.json").AsObject();
        var store = new Store
        {
            Users = Read("users.json").AsArray(),
            Clients = Read("clients.json").AsArray(),
            Pawns = Read("pawns.json").AsArray(),
            Receipts = Read("receipts.json").AsArray(),
            Catalogs = Read("catalogs.json").AsObject(),
            Content = Read("content.json").AsObject(),
            RemoteConfig = Read("remoteconfig.json").AsObject(),
            Branches = branches["branches"].AsArray(),
            PostalCodes = branches["postalCodes"].AsObject(),
            Services = services,
        };
        foreach (var pawn in store.Pawns.Objects())
        {
            Days(pawn, "ingreso", "limite", "comercializacion");
            Days(pawn["demasia"] as JsonObject, "venta", "inicio", "fin");
            foreach (var movement in pawn["movimientos"].Objects())
                Days(movement, "fecha");
        }
        foreach (var receipt in store.Receipts.Objects())
            Days(receipt, "fecha");
        foreach (var promotion in store.Content["promotions"].Objects())
            Days(promotion, "startDate", "endDate");
        foreach (var customer in services["openpayCustomers"].Objects())
            store.OpenPayCustomers[customer.S("id")] = (JsonObject)customer.Copy();
        foreach (var card in services["openpayCards"].Objects())
            store.OpenPayCards[card.S("id")] = (JsonObject)card.Copy();
        foreach (var card in services["fase2Cards"].Objects())
            store.Fase2Cards[card.S("id_openpay")] = (JsonObject)card.Copy();
        return store;
    }

    /// <summary>Turns day offsets into dates.</summary>
    private static void Days(JsonObject node, params string[] keys)
    {
        if (node == null) return;
        foreach (var key in keys)
            if (node[key] is JsonValue v && v.TryGetValue<int>(out var days))
                node[key] = J.Iso(DateTime.Today.AddDays(days).AddHours(10));
    }

    public JsonObject User(string username) =>
        Users.Objects().FirstOrDefault(u => string.Equals(u.S("username"), username?.Trim(), StringComparison.OrdinalIgnoreCase));

    public JsonObject Client(string idCliente) =>
        Clients.Objects().FirstOrDefault(c => c.S("idCliente") == idCliente?.Trim());

    public JsonObject Pawn(string folio) => Pawns.Objects().FirstOrDefault(p => p.S("folio") == folio?.Trim());

    /// <summary>Prints what would be sent and keeps it for the tests.</summary>
    public void Send(string channel, string to, string text)
    {
        Console.WriteLine($"[{channel}] to {to}: {text}");
        Messages.Add(new JsonObject { ["channel"] = channel, ["to"] = to, ["text"] = text, ["date"] = J.Iso(DateTime.Now) });
    }
}
