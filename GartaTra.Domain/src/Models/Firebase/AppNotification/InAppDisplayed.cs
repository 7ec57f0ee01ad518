namespace GartaTra.Domain.Models.Firebase.AppNotification
{
    /// <summary>
    /// Kept in Preferences: when the in-app update notice was last shown, and for which version
    /// and build.
    /// </summary>
    public class InAppDisplayed
    {
        public string Version { get; set; }

        public long Build { get; set; }

        public DateTime DateDisplayed { get; set; }
    }
}
