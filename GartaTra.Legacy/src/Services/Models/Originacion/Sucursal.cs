/*
 * Branch record whose snake_case property names are used directly as the wire names. Latitude,
 * longitude and distance are strings, so any distance or map calculation must parse them first.
 */
namespace GartaTra.Legacy.Services.Models.Originacion
{
    public class Sucursal
    {
        public string sucursal_id { get; set; }
        public string sucursal_nombre { get; set; }
        public string sucursal_colonia { get; set; }
        public string sucursal_municipio { get; set; }
        public string sucursal_direccion { get; set; }
        public string sucursal_codigo_postal { get; set; }
        public string sucursal_latitud { get; set; }
        public string sucursal_longitud { get; set; }
        public string sucursal_horario { get; set; }
        public string sucursal_horario_adicional { get; set; }
        public string sucursal_google_maps { get; set; }
        public string sucursal_distancia { get; set; }
    }
}
