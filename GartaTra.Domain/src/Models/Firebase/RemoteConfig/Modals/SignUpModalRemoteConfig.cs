namespace GartaTra.Domain.Models.Firebase.RemoteConfig.Modals
{
    /// <summary>
    /// The sign-up web page and the links it may lead to.
    /// </summary>
    public class SignUpModalRemoteConfig
    {
        public string SignUpUrl { get; set; }

        /// <summary>
        /// Reaching it means the user signed up, and the sheet closes.
        /// </summary>
        public string LoginUrl { get; set; }

        /// <summary>
        /// Links matching it (other than SignUpUrl) open in the device browser.
        /// </summary>
        public string UrlValidationRegex { get; set; }

        /// <summary>
        /// The page's own privacy policy link, opened as PrivacyPolicyUrl instead.
        /// </summary>
        public string DefaultPrivacyPolicyUrl { get; set; }

        public string PrivacyPolicyUrl { get; set; }
    }
}
