namespace GartaTra.Domain.Enums.Services
{
    /// <summary>
    /// How an optional update is announced: only PushNotification and InAppNotification show a
    /// reminder; Alert and Dashboard check for a required update only.
    /// </summary>
    public enum NotificationType
    {
        Alert,
        Dashboard,
        PushNotification,
        InAppNotification
    }
}
