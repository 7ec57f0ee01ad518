using GartaTra.Domain.Models.Firebase.RemoteConfig.Controls;

namespace GartaTra.Domain.Models.Firebase.RemoteConfig.Pages
{
    /// <summary>
    /// The look of the advice carousel's title and text.
    /// </summary>
    public class InformationCarouselView
    {
        public LabelRemoteConfig Title { get; set; }

        public LabelRemoteConfig Content { get; set; }
    }
}
