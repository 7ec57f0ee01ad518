/*
 * Codigo's key is lowercase, but nameof makes the second key exactly "Descripcion", so renaming
 * the property changes the key.
 */
namespace GartaTra.Legacy.Services.Models
{
    public class MessageResponse
    {
        [Newtonsoft.Json.JsonProperty("codigo")]
        public int Codigo { get; set; }

        [Newtonsoft.Json.JsonProperty(nameof(Descripcion))]
        public string Descripcion { get; set; }
    }
}
