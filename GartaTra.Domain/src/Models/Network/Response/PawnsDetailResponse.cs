/*
 * JSON shape of the pawn detail reply, read with Newtonsoft: partidas wraps a partida array, and
 * each pawn holds its prenda, its operation and a movimientos wrapper around the movement array.
 * Callers reach pawns through Items.Item and movements through Movements.Movement;
 * ItemsPawnDetailResponse is also the partidas of a payment transaction.
 */
using Newtonsoft.Json;

namespace GartaTra.Domain.Models.Network.Response
{
    /// <summary>
    /// Pawns asked for by folio, with their movements.
    /// </summary>
    public class PawnsDetailResponse
    {
        [JsonProperty("partidas")]
        public ItemsPawnDetailResponse Items { get; set; }
    }

    public class ItemsPawnDetailResponse
    {
        [JsonProperty("partida")]
        public ItemPawnDetailResponse[] Item { get; set; }
    }

    /// <summary>
    /// A pawn: in a transaction with the operation paid, in a detail with its movements.
    /// </summary>
    public class ItemPawnDetailResponse
    {
        [JsonProperty("prenda")]
        public PledgePawnDetailResponse Pledge { get; set; }

        [JsonProperty("operacion")]
        public OperationPawnDetailResponse Operation { get; set; }

        [JsonProperty("movimientos")]
        public MovementsPawnDetailResponse Movements { get; set; }
    }

    public class PledgePawnDetailResponse
    {
        [JsonProperty("folio")]
        public string Folio { get; set; }

        [JsonProperty("descripcion")]
        public string Description { get; set; }
    }

    public class OperationPawnDetailResponse
    {
        /// <summary>
        /// Nullable, so an absent or null idOperacion reads as null instead of 0.
        /// </summary>
        [JsonProperty("idOperacion")]
        public long? OperationId { get; set; }

        [JsonProperty("nombreOperacion")]
        public string OperationName { get; set; }

        [JsonProperty("monto")]
        public decimal? Amount { get; set; }
    }

    public class MovementsPawnDetailResponse
    {
        [JsonProperty("movimiento")]
        public MovementPawnDetailResponse[] Movement { get; set; }
    }

    public class MovementPawnDetailResponse
    {
        /// <summary>
        /// Not nullable: an absent timestampOperacion leaves DateTime.MinValue, and a JSON null
        /// fails deserialization.
        /// </summary>
        [JsonProperty("timestampOperacion")]
        public DateTime OperationTimestamp { get; set; }

        [JsonProperty("operacion")]
        public string OperationDescription { get; set; }

        /// <summary>
        /// Nullable like the operation's amount; null means no amount was sent.
        /// </summary>
        [JsonProperty("monto")]
        public decimal? Amount { get; set; }
    }
}
