/*
 * Holds the correspondent data nested in a payment-status result. Almost every field is a string,
 * including commission and surcharge values, so they pass through without numeric parsing. Only
 * TranDate and MontoOperacion are parsed by Newtonsoft into typed values.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models.ConsultaStatusPago
{
    public class Corresponsal
    {
        [JsonProperty("nombre")]
        public string? Nombre { get; set; }

        [JsonProperty("descripcion")]
        public string? Descripcion { get; set; }

        [JsonProperty("token")]
        public string? Token { get; set; }

        /// <summary>
        /// TranDate is parsed as a date, while AdminDate stays a string, so only TranDate can make
        /// deserialization fail on a bad format.
        /// </summary>
        [JsonProperty("tranDate")]
        public DateTime? TranDate { get; set; }

        [JsonProperty("cashMachine")]
        public string? CashMachine { get; set; }

        [JsonProperty("entryMode")]
        public string? EntryMode { get; set; }

        /// <summary>
        /// The JSON keys cashierld and errrDesc bind only when spelled exactly as written in the
        /// attributes.
        /// </summary>
        [JsonProperty("cashierld")]
        public string? Cashierld { get; set; }

        [JsonProperty("account")]
        public string? Account { get; set; }

        [JsonProperty("folio")]
        public string? Folio { get; set; }

        [JsonProperty("adminDate")]
        public string? AdminDate { get; set; }

        [JsonProperty("store")]
        public string? Store { get; set; }

        [JsonProperty("partial")]
        public string? Partial { get; set; }

        [JsonProperty("code")]
        public string? Code { get; set; }

        /// <summary>
        /// Binding relies on the attribute text, not the property name, so changing the key here
        /// stops the field from filling.
        /// </summary>
        [JsonProperty("errrDesc")]
        public string? ErrrDesc { get; set; }

        [JsonProperty("tipoTarjeta")]
        public string? TipoTarjeta { get; set; }

        [JsonProperty("tipoPago")]
        public string? TipoPago { get; set; }

        [JsonProperty("bancoEmisor")]
        public string? BancoEmisor { get; set; }

        [JsonProperty("comisionTransaccional")]
        public string? ComisionTransaccional { get; set; }

        [JsonProperty("sobreTasa")]
        public string? SobreTasa { get; set; }

        [JsonProperty("regionSucursalOperacion")]
        public string? RegionSucursalOperacion { get; set; }

        [JsonProperty("idOperacion")]
        public string? IdOperacion { get; set; }

        /// <summary>
        /// This is the only numeric field here, so a non-numeric value for it fails
        /// deserialization.
        /// </summary>
        [JsonProperty("montoOperacion")]
        public decimal? MontoOperacion { get; set; }

        [JsonProperty("folioPartida")]
        public string? FolioPartida { get; set; }

        [JsonProperty("numeroAutorizacion")]
        public string? NumeroAutorizacion { get; set; }

        [JsonProperty("operacionDescripcion")]
        public string? OperacionDescripcion { get; set; }
    }
}
