using Newtonsoft.Json;

namespace GartaTra.Domain.Models.Network.Response
{
    /// <summary>
    /// A transaction's vouchers; each receipt's "recibo" is a Base64 PDF.
    /// </summary>
    public class PdfVoucherResponse
    {
        [JsonProperty("comprobantes")]
        public VouchersResponse Vouchers { get; set; }
    }

    public class VouchersResponse
    {
        [JsonProperty("recibo")]
        public VoucherReceiptResponse[] Receipt { get; set; }
    }

    public class VoucherReceiptResponse
    {
        [JsonProperty("recibo")]
        public string ReceiptReceipt { get; set; }
    }

    /// <summary>
    /// A pawn's account statement as a Base64 PDF.
    /// </summary>
    public class PdfStatementResponse
    {
        [JsonProperty("data")]
        public string Data { get; set; }
    }
}
