/*
 * Valuation request body serialized with Newtonsoft. It carries client data, transaction data and
 * one Bien. The Bien branches into per-kind blocks: Alhajas, Monedas, Relojes, Autos and Varios.
 * Each member uses the key in its JsonProperty attribute, so C# names can change without altering
 * the JSON. Int and decimal members are never null: when a key is absent they keep 0, and a JSON
 * null for them makes Newtonsoft throw. ValoresActuales and AvaluoComplementario reuse the classes
 * declared with AvaluoResponse.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models
{
    public class AvaluoRequest
    {
        [JsonProperty("informacionCliente")]
        public Informacioncliente? InformacionCliente { get; set; }

        /// <summary>
        /// Written under this key with a leading capital, unlike its siblings. Newtonsoft matches
        /// names case-insensitively when reading, so incoming JSON in either casing still fills it.
        /// </summary>
        [JsonProperty("InformacionTransaccion")]
        public Informaciontransaccion? InformacionTransaccion { get; set; }

        [JsonProperty("bien")]
        public Bien? Bien { get; set; }
    }

    public class Informacioncliente
    {
        /// <summary>
        /// Plain int, so a missing idCliente deserializes as 0, and the model cannot tell that
        /// apart from a real zero.
        /// </summary>
        [JsonProperty("idCliente")]
        public int IdCliente { get; set; }

        [JsonProperty("calificacion")]
        public Calificacion? Calificacion { get; set; }
    }

    public class Calificacion
    {
        /// <summary>
        /// Aforo and SobreAforo are nullable, so a request may leave them unset and they serialize
        /// as null instead of 0.
        /// </summary>
        [JsonProperty("aforo")]
        public decimal? Aforo { get; set; }

        [JsonProperty("sobreAforo")]
        public decimal? SobreAforo { get; set; }
    }

    public class Informaciontransaccion
    {
        /// <summary>
        /// Identifiers are kept as strings, so leading zeros or non-digit characters pass through
        /// unchanged.
        /// </summary>
        [JsonProperty("idSucursal")]
        public string IdSucursal { get; set; }

        [JsonProperty("idRegion")]
        public string IdRegion { get; set; }

        [JsonProperty("idConsumidor")]
        public string IdConsumidor { get; set; }
    }

    public class Bien
    {
        [JsonProperty("tipoBien")]
        public Tipobien? TipoBien { get; set; }

        [JsonProperty("articulo")]
        public string? Articulo { get; set; }

        [JsonProperty("categorias")]
        public Categorias? Categorias { get; set; }

        [JsonProperty("descripcion")]
        public string? Descripcion { get; set; }

        [JsonProperty("imagenBien")]
        public Imagenbien? ImagenBien { get; set; }

        [JsonProperty("guidBien")]
        public int GuidBien { get; set; }

        [JsonProperty("sku")]
        public string? Sku { get; set; }

        [JsonProperty("upc")]
        public string? Upc { get; set; }

        [JsonProperty("numeroSerie")]
        public string? NumeroSerie { get; set; }

        [JsonProperty("cantidadBienes")]
        public int CantidadBienes { get; set; }

        [JsonProperty("alias")]
        public string? Alias { get; set; }

        [JsonProperty("alhajas")]
        public Alajas? Alhajas { get; set; }

        [JsonProperty("monedas")]
        public Monedas? Monedas { get; set; }

        /// <summary>
        /// From here on, the per-kind blocks are non-nullable in the annotations, unlike Alhajas
        /// and Monedas above. At run time they are still null when the key is missing.
        /// </summary>
        [JsonProperty("relojes")]
        public RelojesRequest Relojes { get; set; }

        [JsonProperty("autos")]
        public Autos Autos { get; set; }

        [JsonProperty("varios")]
        public Varios Varios { get; set; }

        /// <summary>
        /// Declared as object[], so Newtonsoft fills each element with a JToken such as a JObject
        /// rather than a typed class. The same holds for Etiquetas, ValoresProyectados and
        /// ValuacionesPrevias.
        /// </summary>
        [JsonProperty("inmuebles")]
        public object[] Inmuebles { get; set; }

        [JsonProperty("etiquetas")]
        public object[] Etiquetas { get; set; }

        /// <summary>
        /// This class is shared with AvaluoResponse, as is AvaluoComplementario below, so changing
        /// either one alters both the request and the response JSON.
        /// </summary>
        [JsonProperty("valoresActuales")]
        public ValoresActuales ValoresActuales { get; set; }

        [JsonProperty("avaluoComplementario")]
        public AvaluoComplementario AvaluoComplementario { get; set; }

        [JsonProperty("valoresProyectados")]
        public object[] ValoresProyectados { get; set; }

        [JsonProperty("valuacionesPrevias")]
        public object[] ValuacionesPrevias { get; set; }

        /// <summary>
        /// Desplazamiento has no members. When set it serializes as {}, and any fields in incoming
        /// JSON are skipped under Newtonsoft's default member handling.
        /// </summary>
        [JsonProperty("desplazamiento")]
        public Desplazamiento Desplazamiento { get; set; }
    }

    public class Tipobien
    {
        [JsonProperty("funcionEconomica")]
        public string? FuncionEconomica { get; set; }

        [JsonProperty("gradoTerminacion")]
        public string? GradoTerminacion { get; set; }

        [JsonProperty("procesoProductivo")]
        public string? ProcesoProductivo { get; set; }

        [JsonProperty("relacionIngreso")]
        public string? RelacionIngreso { get; set; }
    }

    /// <summary>
    /// The category tree has a fixed depth: Categoriacanal holds a Subcategoria, which holds a
    /// Subcategoria1, and the chain ends there.
    /// </summary>
    public class Categorias
    {
        [JsonProperty("canal")]
        public Canal? Canal { get; set; }

        [JsonProperty("categoriaCanal")]
        public Categoriacanal? CategoriaCanal { get; set; }
    }

    public class Canal
    {
        [JsonProperty("nombreCanal")]
        public string? NombreCanal { get; set; }

        [JsonProperty("guidCanal")]
        public string? GuidCanal { get; set; }
    }

    public class Categoriacanal
    {
        [JsonProperty("nombreCategoria")]
        public string? NombreCategoria { get; set; }

        [JsonProperty("categoriaTexto")]
        public string? CategoriaTexto { get; set; }

        [JsonProperty("subcategoria")]
        public Subcategoria? Subcategoria { get; set; }
    }

    public class Subcategoria
    {
        [JsonProperty("nombreCategoria")]
        public string? NombreCategoria { get; set; }

        [JsonProperty("categoriaTexto")]
        public string? CategoriaTexto { get; set; }

        [JsonProperty("subcategoria")]
        public Subcategoria1? SubCategoria { get; set; }
    }

    /// <summary>
    /// Empty terminal level: when set it serializes as {}, and any nested data received is
    /// discarded, so the chain goes no deeper.
    /// </summary>
    public class Subcategoria1
    {
    }

    /// <summary>
    /// The image can come inline as ImagenBase64 or by reference through Ubicacion. Both are
    /// nullable, and nothing here requires one or the other.
    /// </summary>
    public class Imagenbien
    {
        [JsonProperty("imagenBase64")]
        public string? ImagenBase64 { get; set; }

        [JsonProperty("ubicacion")]
        public Ubicacion? Ubicacion { get; set; }
    }

    public class Ubicacion
    {
        [JsonProperty("url")]
        public string? Url { get; set; }

        [JsonProperty("tokenAcceso")]
        public string? TokenAcceso { get; set; }

        [JsonProperty("formato")]
        public string? Formato { get; set; }
    }

    /// <summary>
    /// Rango, Tipo and CantidadMonedas are ints and Gramaje is a decimal, all defaulting to 0 when
    /// absent. Only Detalle is nullable.
    /// </summary>
    public class Monedas
    {
        [JsonProperty("rango")]
        public int Rango { get; set; }

        [JsonProperty("tipo")]
        public int Tipo { get; set; }

        [JsonProperty("cantidadMonedas")]
        public int CantidadMonedas { get; set; }

        [JsonProperty("gramaje")]
        public decimal Gramaje { get; set; }

        [JsonProperty("detalle")]
        public Detalle? Detalle { get; set; }
    }

    /// <summary>
    /// Kilataje is a string while Gramaje and Avaluo are decimals. Subramo is an int here but a
    /// string in DetalleVarios.
    /// </summary>
    public class RelojesRequest
    {
        [JsonProperty("subramo")]
        public int Subramo { get; set; }

        [JsonProperty("avaluo")]
        public decimal Avaluo { get; set; }

        [JsonProperty("kilataje")]
        public string? Kilataje { get; set; }

        [JsonProperty("gramaje")]
        public decimal Gramaje { get; set; }

        [JsonProperty("detalle")]
        public Detalle? Detalle { get; set; }
    }

    public class Autos
    {
        [JsonProperty("avaluo")]
        public decimal Avaluo { get; set; }

        [JsonProperty("detalle")]
        public DetalleAuto? Detalle { get; set; }
    }

    public class Varios
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("avaluo")]
        public decimal Avaluo { get; set; }

        [JsonProperty("detalle")]
        public DetalleVarios? Detalle { get; set; }

        [JsonProperty("datosFolio")]
        public DatosFolio DatosFolio { get; set; }
    }

    public class DetalleVarios
    {
        [JsonProperty("montoAvaluo")]
        public decimal MontoAvaluo { get; set; }

        [JsonProperty("subRamo")]
        public string? SubRamo { get; set; }

        [JsonProperty("tipo")]
        public string? Tipo { get; set; }
    }

    /// <summary>
    /// Six positional string slots, written under the keys valor_1 to valor_6, while the C# names
    /// drop the underscore. Avaluo here is an int, unlike the decimal Avaluo in Varios.
    /// </summary>
    public class DatosFolio
    {
        [JsonProperty("categoria")]
        public string? Categoria { get; set; }

        [JsonProperty("avaluo")]
        public int Avaluo { get; set; }

        [JsonProperty("valor_1")]
        public string? Valor1 { get; set; }

        [JsonProperty("valor_2")]
        public string? Valor2 { get; set; }

        [JsonProperty("valor_3")]
        public string? Valor3 { get; set; }

        [JsonProperty("valor_4")]
        public string? Valor4 { get; set; }

        [JsonProperty("valor_5")]
        public string? Valor5 { get; set; }

        [JsonProperty("valor_6")]
        public string? Valor6 { get; set; }
    }

    public class Desplazamiento
    {
    }

    public class Alajas
    {
        [JsonProperty("metal")]
        public string? Metal { get; set; }

        [JsonProperty("kilataje")]
        public string? Kilataje { get; set; }

        [JsonProperty("gramaje")]
        public decimal Gramaje { get; set; }

        [JsonProperty("rango")]
        public string? Rango { get; set; }

        [JsonProperty("detalle")]
        public Detalle? Detalle { get; set; }
    }

    public class DetalleAuto
    {
        [JsonProperty("montoAvaluo")]
        public decimal MontoAvaluo { get; set; }

        [JsonProperty("tipoContrato")]
        public string? TipoContrato { get; set; }

        /// <summary>
        /// A double, unlike the decimal amounts around it, so fractional month values are accepted.
        /// </summary>
        [JsonProperty("mesesDesempenio")]
        public double MesesDesempenio { get; set; }
    }

    /// <summary>
    /// Shared by Alajas, Monedas and RelojesRequest, so a change here alters all three JSON blocks.
    /// </summary>
    public class Detalle
    {
        [JsonProperty("montoAvaluo")]
        public decimal MontoAvaluo { get; set; }

        [JsonProperty("tipoContrato")]
        public string? TipoContrato { get; set; }
    }
}
