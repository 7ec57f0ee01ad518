using GartaTra.Domain.Models.Firebase.RemoteConfig.Controls;

namespace GartaTra.Domain.Models.Firebase.RemoteConfig.Settings
{
    /// <summary>
    /// One onboarding slide; ImageUrl is filled in from the Contentful picture id.
    /// </summary>
    public class OnBoardingViewItem
    {
        public LabelRemoteConfig Title { get; set; }

        public LabelRemoteConfig Content { get; set; }

        public string ContentfulPictureId { get; set; }

        public string ImageUrl { get; set; }
    }
}
