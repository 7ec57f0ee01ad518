/*
 * JSON request body for rendering a PDF: client card, name, payment reference, an array of line
 * items and the total to pay. Each PartidaPdf gives an item id, operation type and decimal amount,
 * and TotalAPagar is sent as set by the caller, not derived from the items.
 */
using Newtonsoft.Json;
namespace GartaTra.Legacy.Models.Oxxo
{
    public class PdfOxxoRequest
    {
        [JsonProperty("fechaCreacion")]
        public string FechaCreacion { get; set; }

        [JsonProperty("tarjetaMonte")]
        public string TarjetaMonte { get; set; }

        [JsonProperty("nombreCliente")]
        public string NombreCliente { get; set; }

        [JsonProperty("referencia")]
        public string Referencia { get; set; }

        [JsonProperty("partidas")]
        public PartidaPdf[] Partidas { get; set; }

        [JsonProperty("totalAPagar")]
        public decimal TotalAPagar { get; set; }
    }

    public class PartidaPdf
    {
        [JsonProperty("idPartida")]
        public string IdPartida { get; set; }

        [JsonProperty("tipoOperacion")]
        public string TipoOperacion { get; set; }

        [JsonProperty("montoOperacion")]
        public decimal MontoOperacion { get; set; }
    }
}
