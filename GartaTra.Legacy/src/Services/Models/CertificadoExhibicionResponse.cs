/*
 * Newtonsoft-mapped reply for one partida: its string identifier, an int ImportePartida,
 * OperacionCNE and CertificadoCNE blocks, and an Info block.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models
{
    public class CertificadoExhibicionResponse
    {
        [JsonProperty("partida")]
        public string Partida { get; set; }

        [JsonProperty("importePartida")]
        public int ImportePartida { get; set; }

        [JsonProperty("operacion")]
        public OperacionCNE Operacion { get; set; }

        [JsonProperty("certificado")]
        public CertificadoCNE Certificado { get; set; }

        [JsonProperty("info")]
        public Info Info { get; set; }
    }
}
