/*
 * Postal code lookup request whose property names are the wire names; limite stays 0 if unset.
 */
namespace GartaTra.Legacy.Services.Models.Originacion
{
    public class PostalCodeRequest
    {
        public string codigo_postal { get; set; }
        public string articulo { get; set; }
        public int limite { get; set; }
    }
}
