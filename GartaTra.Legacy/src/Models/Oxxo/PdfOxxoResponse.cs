/*
 * Holds a PDF document returned as a Base64 string.
 */
using Newtonsoft.Json;
namespace GartaTra.Legacy.Models.Oxxo
{
    public class PdfOxxoResponse
    {
        [JsonProperty("pdfBase64")]
        public string PdfBase64 { get; set; }
    }
}
