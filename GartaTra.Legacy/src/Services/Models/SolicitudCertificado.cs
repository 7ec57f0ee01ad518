/*
 * Certificate request naming the channel, user and branch, with the pledged item described by a
 * nested PartidaCNE.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models
{
    public class SolicitudCertificado
    {
        [JsonProperty("canal")]
        public string Canal {  get; set; }

        [JsonProperty("usuario")]
        public string Usuario {  get; set; }

        [JsonProperty("idUsuario")]
        public string IdUsuario {  get; set; }

        [JsonProperty("sucursal")]
        public int Sucursal { get; set; }

        [JsonProperty("partida")]
        public PartidaCNE Partida {  get; set; }
    }

    public class PartidaCNE
    {
        [JsonProperty("folio")]
        public string Folio { get; set; }

        [JsonProperty("ramo")]
        public int Ramo { get; set; }

        /// <summary>
        /// Appraisal and loan amounts are doubles, unlike the decimal prices in RegistryReloj, so
        /// they are subject to binary rounding.
        /// </summary>
        [JsonProperty("montoAvaluo")]
        public double MontoAvaluo { get; set; }

        [JsonProperty("montoPrestamo")]
        public double MontoPrestamo { get; set; }

        /// <summary>
        /// Kept as a string, so its date format is whatever the caller writes.
        /// </summary>
        [JsonProperty("fechaComercializacion")]
        public string FechaComercializacion { get; set; }

        [JsonProperty("estadoPrenda")]
        public string EstadoPrenda { get; set; }
    }
}
