/*
 * Deserialization target for a JSON message with three nested objects: the item folio, its
 * balances with an operation id, and a tracing GUID. IdOperacion is a long and both balances are
 * decimal, so large ids and exact money values survive parsing.
 */
using Newtonsoft.Json;
namespace GartaTra.Legacy.Models
{
    public class OperationSocketModel
    {
        [JsonProperty("prenda")]
        public Prenda Prenda { get; set; }

        [JsonProperty("saldos")]
        public Saldos Saldos { get; set; }

        [JsonProperty("trazabilidad")]
        public Trazabilidad Trazabilidad { get; set; }

    }

    public class Prenda
    {
        [JsonProperty("folio")]
        public string Folio { get; set; }
    }

    public class Saldos
    {
        [JsonProperty("saldoRefrendo")]
        public decimal SaldoRefrendo { get; set; }

        [JsonProperty("idOperacion")]
        public long IdOperacion { get; set; }

        [JsonProperty("saldo")]
        public decimal Saldo { get; set; }
    }

    public class Trazabilidad
    {
        [JsonProperty("requestGUID")]
        public string RequestGuid { get; set; }
    }
}
