namespace GartaTra.QuasaNex.Platforms.Android.DependencyServices;

/// <summary>
/// Opens another app of the phone (a bank's app) by its link; false when no installed app takes it.
/// </summary>
public class OpenExternalApplicationAndroid
{
    public Task<bool> OpenApplication(string link) => Launcher.Default.TryOpenAsync(new Uri(link));
}
