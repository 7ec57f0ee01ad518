namespace GartaTra.Domain.Enums.Storage
{
    /// <summary>
    /// Work done once per session; each name is a Preferences flag.
    /// </summary>
    public enum StartLoadSession
    {
        Notifications
    }
}
