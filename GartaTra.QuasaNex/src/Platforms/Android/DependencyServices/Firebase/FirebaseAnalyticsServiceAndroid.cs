using GartaTra.Domain.Interfaces.DependencyServices.Firebase;

namespace GartaTra.QuasaNex.Platforms.Android.DependencyServices.Firebase;

/// <summary>
/// Firebase Analytics: each event is sent as it is logged; here the host's console shows it.
/// </summary>
public class FirebaseAnalyticsServiceAndroid : IFirebaseAnalyticsService
{
    public void LogEvent(string eventName, IDictionary<string, object> parameters) =>
        Console.WriteLine($"[analytics] {eventName} {Format(parameters)}");

    public void LogEvent(string eventName, string parameterName, Dictionary<string, object>[] items) =>
        Console.WriteLine($"[analytics] {eventName} {parameterName}=[{string.Join(", ", items.Select(Format))}]");

    private static string Format(IDictionary<string, object> parameters) =>
        "{" + string.Join(", ", parameters.Select(parameter => $"{parameter.Key}={parameter.Value}")) + "}";
}
