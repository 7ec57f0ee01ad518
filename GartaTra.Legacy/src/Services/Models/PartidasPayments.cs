/*
 * Shapes the items sent with a payment or receipt request: an outer partida array whose entries
 * each pair a PrendaPayments with an OperacionPayments. Unlike the reply models, the numeric
 * fields here are non-nullable, so an unset Sucursal, IdOperacion or Monto is serialized as 0
 * rather than left out.
 */
namespace GartaTra.Legacy.Services.Models
{
    public class PartidasPayments
    {
        [Newtonsoft.Json.JsonProperty("partida")]
        public PartidaPayments[] Partida { get; set; }
    }

    public class PartidaPayments
    {
        [Newtonsoft.Json.JsonProperty("prenda")]
        public PrendaPayments Prenda { get; set; }

        [Newtonsoft.Json.JsonProperty("operacion")]
        public OperacionPayments Operacion { get; set; }
    }

    public class PrendaPayments
    {
        [Newtonsoft.Json.JsonProperty("folio")]
        public string Folio { get; set; }

        [Newtonsoft.Json.JsonProperty("descripcion")]
        public string Descripcion { get; set; }

        [Newtonsoft.Json.JsonProperty("tipoContrato")]
        public string TipoContrato { get; set; }

        [Newtonsoft.Json.JsonProperty("sucursal")]
        public int Sucursal { get; set; }
    }

    public class OperacionPayments
    {
        [Newtonsoft.Json.JsonProperty("idOperacion")]
        public int IdOperacion { get; set; }

        [Newtonsoft.Json.JsonProperty("tipoOperacion")]
        public string TipoOperacion { get; set; }

        /// <summary>
        /// Monto is decimal, matching Operacion.Monto in the item query reply, so values copied
        /// across need no cast.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("monto")]
        public decimal Monto { get; set; }

        [Newtonsoft.Json.JsonProperty("nombreOperacion")]
        public string NombreOperacion { get; set; }
    }
}
