/*
 * Remote-config settings of the payment result page, grouped into a header, a content block and a
 * footer; each leaf is a label or button setting the page applies.
 */
using GartaTra.Domain.Models.Firebase.RemoteConfig.Controls;

namespace GartaTra.Domain.Models.Firebase.RemoteConfig.Pages
{
    /// <summary>
    /// Texts of the payment result page. Content.Email's text is a format whose {0} is the
    /// user's e-mail.
    /// </summary>
    public class PaymentResultScreenRemoteConfig
    {
        public PaymentResultHeader Header { get; set; }

        public PaymentResultContent Content { get; set; }

        public PaymentResultFooter Footer { get; set; }
    }

    /// <summary>
    /// These hold the styling and text of the captions, not the paid amount or folio themselves.
    /// </summary>
    public class PaymentResultHeader
    {
        public LabelRemoteConfig Title { get; set; }

        public LabelRemoteConfig PaymentWasSuccessful { get; set; }

        public LabelRemoteConfig AmountPaid { get; set; }

        public LabelRemoteConfig FolioOperation { get; set; }
    }

    public class PaymentResultContent
    {
        public LabelRemoteConfig Body { get; set; }

        public LabelRemoteConfig Notice { get; set; }

        public LabelRemoteConfig Email { get; set; }
    }

    /// <summary>
    /// Button settings for the page's two actions.
    /// </summary>
    public class PaymentResultFooter
    {
        public ButtonRemoteConfig DownloadVoucherAlter { get; set; }

        public ButtonRemoteConfig SeePawns { get; set; }
    }
}
