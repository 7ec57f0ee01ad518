using GartaTra.Domain.Models.Firebase.RemoteConfig.Controls;

namespace GartaTra.Domain.Models.Firebase.RemoteConfig.Views
{
    /// <summary>
    /// Texts of paying cash at OXXO: the payment method's section and the reminder sheet.
    /// </summary>
    public class OxxoPaymentReferenceRemoteConfig
    {
        public OxxoTexts OxxoPaymentView { get; set; }

        public OxxoModalView OxxoModalView { get; set; }
    }

    /// <summary>
    /// A title and its text.
    /// </summary>
    public class OxxoTexts
    {
        public LabelRemoteConfig TitleLabel { get; set; }

        public LabelRemoteConfig ContentLabel { get; set; }
    }

    /// <summary>
    /// The reminder sheet: its steps and an important notice.
    /// </summary>
    public class OxxoModalView : OxxoTexts
    {
        public OxxoTexts ImportantView { get; set; }
    }
}
