namespace GartaTra.Domain.Interfaces.DependencyServices.Notifications
{
    /// <summary>
    /// Notifications the app posts on the device itself.
    /// </summary>
    public interface ILocalNotificationService
    {
        /// <summary>
        /// True while a notification of the app is still shown.
        /// </summary>
        Task<bool> HasActiveNotification();

        void DisplayPushNotification(string title, string content);
    }
}
