namespace GartaTra.QuasaNex.Implementations.Notifications;

/// <summary>
/// Registered at start (MauiProgram) for the actions of tapped push notifications; nothing in this
/// build hands it one (the platform's notification tap is Android's), so it has no members yet.
/// </summary>
public class PushNotificationActionService
{
}
