using GartaTra.Domain;
using GartaTra.Domain.Interfaces.DependencyServices.Firebase;
using Newtonsoft.Json;

namespace GartaTra.QuasaNex.Platforms.Android.DependencyServices.Firebase;

/// <summary>
/// Firebase Remote Config: each key's JSON value comes from the remote config server
/// (GET remoteconfig/{key}); a fetch newer than the minimum interval is reused.
/// </summary>
public class FirebaseRemoteConfigAndroid : IFirebaseRemoteConfig
{
    private static readonly HttpClient Client = new();

    private readonly Dictionary<string, (DateTime FetchedAt, string Json)> _fetched = new();

    public async Task<T> FetchActivateAndGetAsync<T>(string key, TimeSpan? minimumFetchInterval = null)
    {
        string json;
        lock (_fetched)
        {
            if (minimumFetchInterval is TimeSpan interval && _fetched.TryGetValue(key, out var last) && DateTime.UtcNow - last.FetchedAt < interval)
                return Read<T>(last.Json);
        }

        using (var response = await Client.GetAsync($"{ServerUrl.Of("https://firebaseremoteconfig.example")}/remoteconfig/{Uri.EscapeDataString(key)}"))
        {
            // A key the server doesn't have reads as no value.
            json = response.IsSuccessStatusCode ? await response.Content.ReadAsStringAsync() : null;
        }

        lock (_fetched)
            _fetched[key] = (DateTime.UtcNow, json);

        return Read<T>(json);
    }

    private static T Read<T>(string json) => string.IsNullOrWhiteSpace(json) ? default : JsonConvert.DeserializeObject<T>(json);
}
