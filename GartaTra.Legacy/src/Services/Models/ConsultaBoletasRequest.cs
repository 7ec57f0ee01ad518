/*
 * Query body made of a client id, one criterioBoleta string, tracing data and paging settings,
 * each serialized under the key in its attribute.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models
{
    public class BoletasRequest
    {
        [JsonProperty("idCliente")]
        public string IdCliente { get; set; }

        [JsonProperty("criterios")]
        public CriteriosRequest Criterios { get; set; }

        [JsonProperty("trazabilidad")]
        public TrazabilidadRequest Trazabilidad { get; set; }

        [JsonProperty("paginacion")]
        public PaginacionRequest Paginacion { get; set; }
    }

    public class CriteriosRequest
    {
        [JsonProperty("criterioBoleta")]
        public string CriterioBoleta { get; set; }
    }

    public class TrazabilidadRequest
    {
        /// <summary>
        /// The C# name IdPeticion is sent under the key GUID, so a search for either name alone
        /// misses the other.
        /// </summary>
        [JsonProperty("GUID")]
        public string IdPeticion { get; set; }

        [JsonProperty("urlCallBack")]
        public string UrlCallback { get; set; }
    }

    public class PaginacionRequest
    {
        /// <summary>
        /// Plain ints, so unset paging values go out as 0.
        /// </summary>
        [JsonProperty("tamanoPagina")]
        public int TamanoPagina { get; set; }

        [JsonProperty("numeroPagina")]
        public int NumeroPagina { get; set; }
    }
}
