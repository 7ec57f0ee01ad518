using Newtonsoft.Json;

namespace GartaTra.Legacy.Models.Oxxo
{
    /// <summary>
    /// Almacena el listado de las operaciones que el cliente puede realizar en una ventanilla OXXO.
    /// </summary>
    public class Partida
    {
        /// <summary>
        /// Identificador único de cada tipo de servicio que el cliente puede realizar en OXXO.
        /// </summary>
        [JsonProperty("idPartida")]
        public string IdPartida { get; set; }

        /// <summary>
        /// Operación que está disponible para el cliente.
        /// </summary>
        [JsonProperty("operacion")]
        public string Operacion { get; set; }

        /// <summary>
        /// Concepto de pago que el cliente debe escribir en el voucher.
        /// </summary>
        [JsonProperty("concepto")]
        public string Concepto { get; set; }

        /// <summary>
        /// Sucursal que procesa la operación del cliente.
        /// </summary>
        [JsonProperty("numeroSucursalPartida")]
        public int NumeroSucursalPartida { get; set; }

        /// <summary>
        /// Importe mínimo que la cajera puede aceptar en una operación.
        /// </summary> 
        [JsonProperty("importeMinimo")]
        public decimal ImporteMinimo { get; set; }

        /// <summary>
        /// Importe máximo que la cajera puede aceptar en una operación.
        /// </summary>   
        [JsonProperty("importeMaximo")]
        public decimal ImporteMaximo { get; set; }

        /// <summary>
        /// Importe máximo que la cajera puede aceptar en específico para el canje de participaciones con saldo promocional.
        /// </summary>
        [JsonProperty("importeTope")]
        public decimal ImporteTope { get; set; }

        /// <summary>
        /// Listado de las operaciones disponibles por server OXXO.
        /// </summary>
        [JsonProperty("operacionesDisponibles")]
        public Operacionesdisponibles OperacionesDisponibles { get; set; }

        /// <summary>
        /// Devuelve la información del contrato asociado al cliente. 
        /// </summary>
        [JsonProperty("contrato")]
        public Contrato Contrato { get; set; }
    }
}
