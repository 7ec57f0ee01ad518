using GartaTra.Domain.Models.Firebase.RemoteConfig.Controls;

namespace GartaTra.Domain.Models.Firebase.RemoteConfig.Settings
{
    /// <summary>
    /// Texts that announce a new app version: the push notification, the in-app notice, the
    /// required-update modal, the login link and the onboarding slides.
    /// </summary>
    public class NewVersionNotificationRemoteConfig
    {
        public PushNotification Push { get; set; }

        public InAppNotification InApp { get; set; }

        public NewVersionModal Modal { get; set; }

        public LoginNotification Login { get; set; }

        public OnBoardingNotification OnBoarding { get; set; }

        public class PushNotification
        {
            public string Title { get; set; }

            public string Content { get; set; }
        }

        public class InAppNotification
        {
            /// <summary>
            /// Days between two showings of the notice.
            /// </summary>
            public int DisplayAfterDays { get; set; }

            public LabelRemoteConfig Title { get; set; }

            public LabelRemoteConfig Content { get; set; }

            public ButtonRemoteConfig UpdatedTextButton { get; set; }

            public string ContentfulPictureId { get; set; }
        }

        public class NewVersionModal
        {
            public LabelRemoteConfig Title { get; set; }

            public LabelRemoteConfig Content { get; set; }

            public ButtonRemoteConfig UpdatedTextButton { get; set; }
        }

        public class LoginNotification
        {
            public ButtonRemoteConfig UpdatedButton { get; set; }
        }

        public class OnBoardingNotification
        {
            public ButtonRemoteConfig UpdatedTextButton { get; set; }

            public List<OnBoardingViewItem> Views { get; set; }
        }
    }
}
