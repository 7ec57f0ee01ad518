namespace GartaTra.QuasaNex.Platforms.Android.DependencyServices;

/// <summary>
/// Opens another app of the phone (a bank's app) by its package name; the phone (the host's
/// console) shows it.
/// </summary>
public class OpenExternalApplicationAndroid
{
    public Task<bool> OpenApplication(string packageName)
    {
        Console.WriteLine($"[phone] open app {packageName}");
        return Task.FromResult(true);
    }
}
