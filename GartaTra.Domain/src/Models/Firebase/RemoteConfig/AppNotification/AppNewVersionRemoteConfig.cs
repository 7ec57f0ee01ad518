namespace GartaTra.Domain.Models.Firebase.RemoteConfig.AppNotification
{
    /// <summary>
    /// The published app version and where to get it.
    /// </summary>
    public class AppNewVersionRemoteConfig
    {
        public string Version { get; set; }

        public long? Build { get; set; }

        /// <summary>
        /// True when the published version must be installed to go on.
        /// </summary>
        public bool IsRequired { get; set; }

        public string AndroidStoreURL { get; set; }

        public string HuaweiStoreURL { get; set; }

        public string IOSStoreURL { get; set; }
    }
}
