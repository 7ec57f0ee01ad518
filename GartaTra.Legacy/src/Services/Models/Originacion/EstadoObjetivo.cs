/*
 * State record whose lower-case property names carry no attributes, so serializers use them as
 * written.
 */
namespace GartaTra.Legacy.Services.Models.Originacion
{
    public class EstadoObjetivo
    {
        public string estado { get; set; }

        public string idEstado { get; set; }

        public string descripcion { get; set; }

        public bool estadoOrden { get; set; }

    }
}
