using GartaTra.Domain.Interfaces.DependencyServices.Firebase;

namespace GartaTra.QuasaNex.Platforms.Android.DependencyServices.Firebase;

/// <summary>
/// Firebase Crashlytics: a handled exception is recorded with its stack; here the host's console
/// shows it.
/// </summary>
public class FirebaseCrashReportingAndroid : IFirebaseCrashReporting
{
    public void Report(Exception exception) =>
        Console.WriteLine($"[crash] {exception.GetType().FullName}: {exception.Message}{Environment.NewLine}{exception.StackTrace}");
}
