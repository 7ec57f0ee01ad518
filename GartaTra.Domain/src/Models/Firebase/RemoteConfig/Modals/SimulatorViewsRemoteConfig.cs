using GartaTra.Domain.Models.Firebase.RemoteConfig.Controls;

namespace GartaTra.Domain.Models.Firebase.RemoteConfig.Modals
{
    /// <summary>
    /// Texts of the simulator's reminders and notices.
    /// </summary>
    public class SimulatorViewsRemoteConfig
    {
        public RemindSuccessSimulation RemindSuccessSimulation { get; set; }

        public RemindModal RemindModal { get; set; }

        public EltenorSchedulesModal EltenorSchedulesModal { get; set; }
    }

    /// <summary>
    /// The reminder on the simulation result.
    /// </summary>
    public class RemindSuccessSimulation
    {
        public LabelRemoteConfig Title { get; set; }

        public LabelRemoteConfig Content { get; set; }
    }

    /// <summary>
    /// The reminder sheet with its "don't show again" box.
    /// </summary>
    public class RemindModal
    {
        public LabelRemoteConfig Title { get; set; }

        public LabelRemoteConfig Content { get; set; }

        public LabelRemoteConfig DontShowText { get; set; }

        public ButtonRemoteConfig Button { get; set; }
    }

    /// <summary>
    /// The branches' opening hours notice.
    /// </summary>
    public class EltenorSchedulesModal
    {
        public LabelRemoteConfig Title { get; set; }

        public LabelRemoteConfig ContentOne { get; set; }

        public LabelRemoteConfig ContentTwo { get; set; }
    }
}
