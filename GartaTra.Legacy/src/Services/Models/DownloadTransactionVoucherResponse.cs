/*
 * Describes the voucher download reply as nested objects: comprobantes holds a recibo list, and
 * each ReciboResponse carries a folio, an operation name and a recibo string. Info is the code,
 * status and message block that several other response models here reuse.
 */
namespace GartaTra.Legacy.Services.Models
{


    public class Info
    {
        [Newtonsoft.Json.JsonProperty("code")]
        public string Code { get; set; }

        [Newtonsoft.Json.JsonProperty("status")]
        public string Status { get; set; }

        [Newtonsoft.Json.JsonProperty("message")]
        public string Message { get; set; }
    }

    public class DownloadTransactionVoucherResponse
    {
        [Newtonsoft.Json.JsonProperty("comprobantes")]
        public Comprobantes Comprobantes { get; set; }
    }

    public class Comprobantes
    {
        [Newtonsoft.Json.JsonProperty("recibo")]
        public List<ReciboResponse> ReciboList { get; set; }
    }

    public class ReciboResponse
    {
        [Newtonsoft.Json.JsonProperty("folioPartida")]
        public string FolioPartida { get; set; }

        [Newtonsoft.Json.JsonProperty("nombreOperacion")]
        public string NombreOperacion { get; set; }

        [Newtonsoft.Json.JsonProperty("recibo")]
        public string Recibo { get; set; }

        /// <summary>
        /// JsonIgnore keeps Downloaded out of the JSON, so it is false after every deserialization
        /// and changes only when code sets it.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool Downloaded { get; set; }
    }


}
