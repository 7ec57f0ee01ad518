/*
 * Groups the remote-configured title, body and button of the after-hours modal, reusing the shared
 * label and button settings types.
 */
using GartaTra.Domain.Models.Firebase.RemoteConfig.Controls;

namespace GartaTra.Domain.Models.Firebase.RemoteConfig.Modals
{
    /// <summary>
    /// Texts of the after-hours modal.
    /// </summary>
    public class AfterHoursModalRemoteCofig
    {
        public LabelRemoteConfig Title { get; set; }

        public LabelRemoteConfig Content { get; set; }

        public ButtonRemoteConfig Button { get; set; }
    }
}
