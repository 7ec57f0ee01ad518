using GartaTra.Domain.Models.Firebase.RemoteConfig.Controls;

namespace GartaTra.Domain.Models.Firebase.RemoteConfig.Pages
{
    /// <summary>
    /// The greeting and the pawn counters. WelcomeMessage's text is a format whose {0} is the
    /// user's name.
    /// </summary>
    public class PawnCountSection
    {
        public LabelRemoteConfig WelcomeMessage { get; set; }

        public LabelRemoteConfig InformationMessage { get; set; }

        public PawnCounterSection ActivePawns { get; set; }

        public PawnCounterSection PawnsDue { get; set; }

        public PawnCounterSection ExpiredPawns { get; set; }
    }

    /// <summary>
    /// One counter; only the active one has the message and the link to the pawns.
    /// </summary>
    public class PawnCounterSection
    {
        public LabelRemoteConfig Counter { get; set; }

        public LabelRemoteConfig Title { get; set; }

        public LabelRemoteConfig InformationMessage { get; set; }

        public LabelRemoteConfig GoToPawnsButton { get; set; }
    }
}
