// Stand-in for the app's backends: JSON helpers. Responses keep the exact key names the app's
// Newtonsoft models name, and leave out nulls (a null meeting a non-nullable field breaks Newtonsoft).
using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace GartaTra.StandInServer;

public static class J
{
    public static readonly JsonSerializerOptions Options = new()
    {
        PropertyNamingPolicy = null,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
    };

    public static IResult Ok(object body) => Results.Json(body, Options);

    public static IResult Status(int status, object body) => Results.Json(body, Options, statusCode: status);

    /// <summary>The request body as JSON, or null when it is missing or not JSON.</summary>
    public static async Task<JsonNode> Body(HttpRequest request)
    {
        try { return JsonNode.Parse(await new StreamReader(request.Body).ReadToEndAsync()); }
        catch (JsonException) { return null; }
    }

    /// <summary>The first of the keys that holds a non-empty value, as text.</summary>
    public static string S(this JsonNode node, params string[] keys)
    {
        foreach (var key in keys)
        {
            var value = node is JsonObject o && o.TryGetPropertyValue(key, out var v) ? v : null;
            if (value is JsonValue && value.ToString() is { Length: > 0 } text)
                return text;
        }
        return null;
    }

    public static decimal D(this JsonNode node, string key)
    {
        var text = node.S(key);
        return decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0m;
    }

    public static int I(this JsonNode node, string key) => (int)node.D(key);

    public static bool B(this JsonNode node, string key) => node.S(key) is "true" or "True";

    public static DateTime Date(this JsonNode node, string key) =>
        DateTime.Parse(node.S(key), CultureInfo.InvariantCulture);

    public static string Iso(DateTime date) => date.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);

    public static IEnumerable<JsonObject> Objects(this JsonNode node) =>
        node is JsonArray a ? a.OfType<JsonObject>() : Enumerable.Empty<JsonObject>();

    public static JsonNode Copy(this JsonNode node) => node?.DeepClone();

    public static decimal Money(decimal value) => Math.Round(value, 2, MidpointRounding.AwayFromZero);
}
