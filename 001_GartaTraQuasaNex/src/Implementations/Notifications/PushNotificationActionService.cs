namespace GartaTra.QuasaNex.Implementations.Notifications;

/// <summary>
/// Hands the action of a tapped push notification to whoever listens in the app.
/// </summary>
public class PushNotificationActionService
{
    public event EventHandler<string> ActionTriggered;

    public void TriggerAction(string action) => ActionTriggered?.Invoke(this, action);
}
