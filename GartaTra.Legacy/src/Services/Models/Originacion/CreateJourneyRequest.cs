/*
 * Request carrying an application id, a timestamp and a tag; its DataMember attributes give the
 * lower-camel names idAplicacion, fecha and tag.
 */
using System;
using System.Runtime.Serialization;

namespace GartaTra.Legacy.Services.Models.Originacion
{
    public class CreateJourneyRequest
    {
        [DataMember(Name = "idAplicacion")]
        public string IdAplicacion { get; set; }

        [DataMember(Name = "fecha")]
        public DateTime Fecha { get; set; }

        [DataMember(Name = "tag")]
        public string Tag { get; set; }
    }
}
