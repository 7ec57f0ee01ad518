using GartaTra.Domain.Models.Firebase.RemoteConfig.Controls;

namespace GartaTra.Domain.Models.Firebase.RemoteConfig.Pages
{
    /// <summary>
    /// The dashboard's information link and simulator entry.
    /// </summary>
    public class InfAndSimulator
    {
        public InformationSection InformationSection { get; set; }

        public SimulatorSection SimulatorSection { get; set; }
    }

    /// <summary>
    /// A message that opens Url when tapped; hidden unless ShowRedirectPage.
    /// </summary>
    public class InformationSection
    {
        public LabelRemoteConfig InformationMessage { get; set; }

        public string Url { get; set; }

        public bool ShowRedirectPage { get; set; }
    }

    /// <summary>
    /// The entry to the loan simulator; hidden unless ShowSimulator.
    /// </summary>
    public class SimulatorSection
    {
        public LabelRemoteConfig SimulatorMessage { get; set; }

        public bool ShowSimulator { get; set; }
    }
}
