namespace GartaTra.Domain.Models.Firebase.RemoteConfig.Pages
{
    /// <summary>
    /// Texts and switches of the dashboard's three sections.
    /// </summary>
    public class DashboardScreenRemoteConfig
    {
        public PawnCountSection PawnCountSection { get; set; }

        public InfAndSimulator InfAndSimulator { get; set; }

        public InformationCarouselView InformationCarousel { get; set; }
    }
}
