using GartaTra.Domain.Models.Firebase.RemoteConfig.Controls;

namespace GartaTra.Domain.Models.Firebase.RemoteConfig.Modals
{
    /// <summary>
    /// Texts of the working-hours notice.
    /// </summary>
    public class DuringWorkHoursModalRemoteConfig
    {
        public LabelRemoteConfig Title { get; set; }

        public LabelRemoteConfig Content { get; set; }
    }
}
