using GartaTra.Domain.Interfaces.DependencyServices.Notifications;

namespace GartaTra.QuasaNex.Platforms.Android.DependencyServices.Notifications;

/// <summary>
/// Notifications the app posts on the phone itself; the phone (the host's console) shows them.
/// </summary>
public class LocalNotificationServiceAndroid : ILocalNotificationService
{
    private bool _isShown;

    public Task<bool> HasActiveNotification() => Task.FromResult(_isShown);

    public void DisplayPushNotification(string title, string content)
    {
        _isShown = true;
        Console.WriteLine($"[phone] notification: {title} | {content}");
    }
}
