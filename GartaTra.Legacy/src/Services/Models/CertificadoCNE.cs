
/*
 * Holds one CNE certificate record as Newtonsoft.Json reads or writes it, with each property bound
 * to a camelCase key by its JsonProperty attribute. The dates and the time travel as plain
 * strings, so nothing here parses them. Any format check or conversion falls to the code that uses
 * them.
 */
namespace GartaTra.Legacy.Services.Models
{
    public class CertificadoCNE
    {
        [Newtonsoft.Json.JsonProperty("canal")]
        public string Canal { get; set; }

        /// <summary>
        /// Fecha and Hora are separate strings, so combining them into a DateTime is left to
        /// callers, who must match the format the service sends.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("fecha")]
        public string Fecha { get; set; }

        [Newtonsoft.Json.JsonProperty("fechaComercializacionAnterior")]
        public string FechaComercializacionAnterior { get; set; }

        [Newtonsoft.Json.JsonProperty("fechaComercializacionNueva")]
        public string FechaComercializacionNueva { get; set; }

        [Newtonsoft.Json.JsonProperty("fechaLimitePagoNueva")]
        public string FechaLimitePagoNueva { get; set; }

        [Newtonsoft.Json.JsonProperty("folioCNE")]
        public string FolioCNE { get; set; }

        [Newtonsoft.Json.JsonProperty("hora")]
        public string Hora { get; set; }

        /// <summary>
        /// Both amounts are decimal, so a missing key leaves 0, which cannot be told apart from a
        /// real zero.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("importeCNE")]
        public decimal ImporteCNE { get; set; }

        [Newtonsoft.Json.JsonProperty("importePrestamo")]
        public decimal ImportePrestamo { get; set; }

        [Newtonsoft.Json.JsonProperty("numCertificado")]
        public int NumCertificado { get; set; }

        [Newtonsoft.Json.JsonProperty("sucursal")]
        public int Sucursal { get; set; }

        [Newtonsoft.Json.JsonProperty("usuario")]
        public string Usuario { get; set; }

        [Newtonsoft.Json.JsonProperty("idUsuario")]
        public string IdUsuario { get; set; }

        [Newtonsoft.Json.JsonProperty("porcentajeCNE")]
        public int PorcentajeCNE { get; set; }

        [Newtonsoft.Json.JsonProperty("diasPreviosComercializacion")]
        public int DiasPreviosComercializacion { get; set; }
    }
}
