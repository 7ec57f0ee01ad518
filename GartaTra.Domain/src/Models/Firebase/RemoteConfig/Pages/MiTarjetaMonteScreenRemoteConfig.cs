using GartaTra.Domain.Models.Firebase.RemoteConfig.Controls;

namespace GartaTra.Domain.Models.Firebase.RemoteConfig.Pages
{
    /// <summary>
    /// Texts of the Monte card page: a notice and the frequent questions.
    /// </summary>
    public class MiTarjetaMonteScreenRemoteConfig
    {
        public LabelRemoteConfig Notice { get; set; }

        public QuestionAndAnswer[] Questions { get; set; }
    }

    public class QuestionAndAnswer
    {
        public LabelRemoteConfig Question { get; set; }

        public LabelRemoteConfig Answer { get; set; }
    }
}
