using GartaTra.QuasaNex.Platforms.Android.DependencyServices.Notifications;

namespace GartaTra.QuasaNex.Implementations.Notifications;

/// <summary>
/// Readies this device's push registration: the installation's Firebase token and the tag the
/// notification hub knows it by (Preferences["AzureToken"]). The dashboard sends both to the token
/// registry and the hub once per session.
/// </summary>
public class NotificationRegistrationService
{
    public void RegisterDevice()
    {
        _ = DependencyService.Get<DeviceInstallationServiceAndroid>().Token;

        if (string.IsNullOrEmpty(Preferences.Get("AzureToken", string.Empty)))
            Preferences.Set("AzureToken", Guid.NewGuid().ToString("N"));
    }
}
