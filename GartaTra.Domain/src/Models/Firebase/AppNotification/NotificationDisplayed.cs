namespace GartaTra.Domain.Models.Firebase.AppNotification
{
    /// <summary>
    /// Kept in Preferences: the version and build whose update notification was already shown.
    /// </summary>
    public class NotificationDisplayed
    {
        public string Version { get; set; }

        public long Build { get; set; }

        public bool NotificationWasDisplayed { get; set; }
    }
}
