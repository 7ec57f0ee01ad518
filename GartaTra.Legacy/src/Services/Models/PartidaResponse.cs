/*
 * Maps a paged item query reply: partidas holds a partida array and paginacion holds the paging
 * counters. Each Partida groups Prenda and Condiciones, the available operations, the movements,
 * the operation amounts, a diaDP date, and the Demasia and SaldoPL blocks. Lists arrive wrapped in
 * one-key objects, so {"partidas":{"partida":[...]}} is read as response.Partidas.Partida[0]. Most
 * fields are nullable and stay null when absent. A few dates, flags and amounts are non-nullable
 * and fall back to their defaults.
 */
namespace GartaTra.Legacy.Services.Models
{
    public class PartidaResponse
    {
        [Newtonsoft.Json.JsonProperty("partidas")]
        public Partidas Partidas { get; set; }

        [Newtonsoft.Json.JsonProperty("paginacion")]
        public Pagination Pagination { get; set; }
    }

    /// <summary>
    /// This wrapper has a single partida key and is null when the reply omits it, so callers check
    /// Partidas?.Partida before indexing.
    /// </summary>
    public class Partidas
    {
        [Newtonsoft.Json.JsonProperty("partida")]
        public Partida[] Partida { get; set; }
    }
    public class Partida
    {
        [Newtonsoft.Json.JsonProperty("prenda")]
        public Prenda Prenda { get; set; }

        [Newtonsoft.Json.JsonProperty("condiciones")]
        public Condiciones Condiciones { get; set; }

        [Newtonsoft.Json.JsonProperty("operacionesDisponibles")]
        public Operacionesdisponibles OperacionesDisponibles { get; set; }

        [Newtonsoft.Json.JsonProperty("movimientos")]
        public Movimientos Movimientos { get; set; }

        [Newtonsoft.Json.JsonProperty("operaciones")]
        public Operaciones Operaciones { get; set; }

        /// <summary>
        /// Nullable, so a missing or null diaDP stays null rather than becoming default(DateTime).
        /// </summary>
        [Newtonsoft.Json.JsonProperty("diaDP")]
        public DateTime? DiaDP { get; set; }

        [Newtonsoft.Json.JsonProperty("demasia")]
        public Demasia Demasia { get; set; }

        [Newtonsoft.Json.JsonProperty("saldoPL")]
        public Saldopl SaldoPL { get; set; }
    }

    /// <summary>
    /// Shares the folio, descripcion, tipoContrato and sucursal keys with PrendaPayments. Sucursal
    /// is int? here but int there, so copying across needs a choice for null.
    /// </summary>
    public class Prenda
    {
        [Newtonsoft.Json.JsonProperty("folio")]
        public string Folio { get; set; }

        [Newtonsoft.Json.JsonProperty("sucursal")]
        public int? Sucursal { get; set; }

        [Newtonsoft.Json.JsonProperty("ramo")]
        public string Ramo { get; set; }

        [Newtonsoft.Json.JsonProperty("subramo")]
        public string SubRamo { get; set; }

        [Newtonsoft.Json.JsonProperty("descripcion")]
        public string Descripcion { get; set; }

        /// <summary>
        /// MontoAvaluo and MontoPrestamo are float?, while the amounts in the other classes are
        /// decimal, so moving them into a decimal needs an explicit cast.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("montoAvaluo")]
        public float? MontoAvaluo { get; set; }

        [Newtonsoft.Json.JsonProperty("montoPrestamo")]
        public float? MontoPrestamo { get; set; }

        [Newtonsoft.Json.JsonProperty("tipoContrato")]
        public string TipoContrato { get; set; }

        /// <summary>
        /// A bool? has three states: test Operable == true, since a plain if on it does not compile
        /// and null is neither true nor false.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("operable")]
        public bool? Operable { get; set; }
    }

    public class Condiciones
    {
        [Newtonsoft.Json.JsonProperty("fechaIngreso")]
        public DateTime? FechaIngreso { get; set; }

        [Newtonsoft.Json.JsonProperty("fechaLimitePago")]
        public DateTime? FechaLimitePago { get; set; }

        [Newtonsoft.Json.JsonProperty("fechaComercializacion")]
        public DateTime? FechaComercializacion { get; set; }

        [Newtonsoft.Json.JsonProperty("fechaIngresoDeposito")]
        public DateTime? FechaIngresoDeposito { get; set; }

        [Newtonsoft.Json.JsonProperty("fechaVencimiento")]
        public DateTime? FechaVencimiento { get; set; }

        /// <summary>
        /// Unlike the nullable dates above, OperacionExtemporanea and Contrato are non-nullable, so
        /// a missing key reads as false and 0.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("operacionExtemporanea")]
        public bool OperacionExtemporanea { get; set; }

        [Newtonsoft.Json.JsonProperty("tipoSemaforo")]
        public string TipoSemaforo { get; set; }

        [Newtonsoft.Json.JsonProperty("contrato")]
        public int Contrato { get; set; }
    }

    /// <summary>
    /// A one-key wrapper around the operacionDisponible array, following the same pattern as
    /// Partidas.
    /// </summary>
    public class Operacionesdisponibles
    {
        [Newtonsoft.Json.JsonProperty("operacionDisponible")]
        public Operaciondisponible[] OperacionDisponible { get; set; }
    }

    /// <summary>
    /// Aplicable and MontoVisible are plain bools, so an absent key reads as false;
    /// DetalleAplicable is a separate text field next to the flag.
    /// </summary>
    public class Operaciondisponible
    {
        [Newtonsoft.Json.JsonProperty("aplicable")]
        public bool Aplicable { get; set; }

        [Newtonsoft.Json.JsonProperty("detalleAplicable")]
        public string DetalleAplicable { get; set; }

        [Newtonsoft.Json.JsonProperty("idOperacion")]
        public int IdOperacion { get; set; }

        [Newtonsoft.Json.JsonProperty("nombreOperacion")]
        public string NombreOperacion { get; set; }

        [Newtonsoft.Json.JsonProperty("montoVisible")]
        public bool MontoVisible { get; set; }
    }

    public class Movimientos
    {
        [Newtonsoft.Json.JsonProperty("movimiento")]
        public Movimiento[] Movimiento { get; set; }
    }

    public class Movimiento
    {
        /// <summary>
        /// TimestampOperacion is the only field in Movimiento that cannot hold null. An absent key
        /// leaves default(DateTime), and under Newtonsoft's default settings a JSON null fails
        /// deserialization.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("timestampOperacion")]
        public DateTime TimestampOperacion { get; set; }

        [Newtonsoft.Json.JsonProperty("operacion")]
        public string Operacion { get; set; }

        [Newtonsoft.Json.JsonProperty("sucursal")]
        public int? Sucursal { get; set; }

        [Newtonsoft.Json.JsonProperty("monto")]
        public decimal? Monto { get; set; }

        [Newtonsoft.Json.JsonProperty("idOperacion")]
        public int? IdOperacion { get; set; }

        [Newtonsoft.Json.JsonProperty("tipo")]
        public string Tipo { get; set; }

        [Newtonsoft.Json.JsonProperty("estadoPrenda")]
        public string EstadoPrenda { get; set; }
    }

    public class Operaciones
    {
        [Newtonsoft.Json.JsonProperty("operacion")]
        public Operacion[] Operacion { get; set; }
    }

    /// <summary>
    /// Monto is a non-nullable decimal here, unlike Movimiento.Monto, so a missing amount reads as
    /// 0.
    /// </summary>
    public class Operacion
    {
        [Newtonsoft.Json.JsonProperty("tipoOperacion")]
        public string TipoOperacion { get; set; }

        [Newtonsoft.Json.JsonProperty("monto")]
        public decimal Monto { get; set; }
    }

    public class Demasia
    {
        /// <summary>
        /// Only FechaFinVenta is nullable; FechaInicioVigencia and FechaVenta fall back to
        /// default(DateTime) when absent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("fechaFinVenta")]
        public DateTime? FechaFinVenta { get; set; }

        [Newtonsoft.Json.JsonProperty("fechaInicioVigencia")]
        public DateTime FechaInicioVigencia { get; set; }

        [Newtonsoft.Json.JsonProperty("fechaVenta")]
        public DateTime FechaVenta { get; set; }

        [Newtonsoft.Json.JsonProperty("importeDemasia")]
        public decimal? ImporteDemasia { get; set; }

        [Newtonsoft.Json.JsonProperty("importeVenta")]
        public decimal? ImporteVenta { get; set; }

        [Newtonsoft.Json.JsonProperty("productos")]
        public Productos Productos { get; set; }
    }

    public class Productos
    {
        [Newtonsoft.Json.JsonProperty("productoMonto")]
        public Productomonto[] ProductoMonto { get; set; }
    }

    public class Productomonto
    {
        [Newtonsoft.Json.JsonProperty("descripcion")]
        public string Descripcion { get; set; }

        [Newtonsoft.Json.JsonProperty("monto")]
        public decimal? Monto { get; set; }
    }

    public class Saldopl
    {
        [Newtonsoft.Json.JsonProperty("saldoInsoluto")]
        public decimal? SaldoInsoluto { get; set; }

        [Newtonsoft.Json.JsonProperty("abonosCapital")]
        public decimal? AbonosCapital { get; set; }

        [Newtonsoft.Json.JsonProperty("interesesPagados")]
        public decimal? InteresesPagados { get; set; }

        [Newtonsoft.Json.JsonProperty("interesPendiente")]
        public decimal? InteresPendiente { get; set; }

        /// <summary>
        /// Fecha is non-nullable, while every amount in Saldopl is decimal?, so null amounts need
        /// ?? or HasValue before arithmetic. For example, SaldoInsoluto + AbonosCapital is null
        /// when either one is null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("fecha")]
        public DateTime Fecha { get; set; }

        [Newtonsoft.Json.JsonProperty("ivaSobreInteresPendiente")]
        public decimal? IvaSobreInteresPendiente { get; set; }

        [Newtonsoft.Json.JsonProperty("comisionPendiente")]
        public decimal? ComisionPendiente { get; set; }

        [Newtonsoft.Json.JsonProperty("ultimoAbono")]
        public Ultimoabono UltimoAbono { get; set; }
    }

    public class Ultimoabono
    {
        [Newtonsoft.Json.JsonProperty("saldoInsolutoAnterior")]
        public decimal? SaldoInsolutoAnterior { get; set; }

        [Newtonsoft.Json.JsonProperty("amortizacionUltimoAbono")]
        public decimal? AmortizacionUltimoAbono { get; set; }

        /// <summary>
        /// AbonoCancelado is a plain bool, so a missing key reads as false, while both amounts stay
        /// null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("abonoCancelado")]
        public bool AbonoCancelado { get; set; }
    }

    /// <summary>
    /// English property names sit over Spanish keys, for example numeroPagina binds to PageNumber.
    /// Every counter is int?, and a lifted comparison with null is false. So a loop such as while
    /// (p.PageNumber &lt; p.TotalPages) stops at once if either value is missing.
    /// </summary>
    public class Pagination
    {
        [Newtonsoft.Json.JsonProperty("primeraPagina")]
        public int? FirstPage { get; set; }

        [Newtonsoft.Json.JsonProperty("ultimaPagina")]
        public int? LastPage { get; set; }

        [Newtonsoft.Json.JsonProperty("paginaSiguiente")]
        public int? NextPage { get; set; }

        [Newtonsoft.Json.JsonProperty("paginaAnterior")]
        public int? PreviousPage { get; set; }

        [Newtonsoft.Json.JsonProperty("numeroPagina")]
        public int? PageNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("tamanoPagina")]
        public int? PageSize { get; set; }

        [Newtonsoft.Json.JsonProperty("totalElementos")]
        public int? TotalItems { get; set; }

        [Newtonsoft.Json.JsonProperty("totalPaginas")]
        public int? TotalPages { get; set; }
    }



 

}
