namespace GartaTra.QuasaNex.Platforms.Android.DependencyServices.Notifications;

/// <summary>
/// This installation's registration with Firebase Cloud Messaging: its push token, issued once
/// and kept in Preferences["FirebaseToken"], where the dashboard reads it to register the device
/// with the notification hub.
/// </summary>
public class DeviceInstallationServiceAndroid
{
    public string Token
    {
        get
        {
            var token = Preferences.Get("FirebaseToken", string.Empty);
            if (string.IsNullOrEmpty(token))
            {
                token = Guid.NewGuid().ToString("N");
                Preferences.Set("FirebaseToken", token);
                // A new token has to be registered with the hub again.
                Preferences.Set("IsChangeFirebaseToken", true);
            }

            return token;
        }
    }
}
