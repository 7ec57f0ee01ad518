using GartaTra.Domain.Enums.Pawns;

namespace GartaTra.Domain.Models.Pawns
{
    /// <summary>
    /// One paid operation on one pawn, as the receipts list shows it.
    /// </summary>
    public class Receipt
    {
        /// <summary>
        /// The pawn's folio.
        /// </summary>
        public string GarmentId { get; set; }

        public string ProductName { get; set; }

        public long? GarmentOperationId { get; set; }

        public OperationType GarmentOperationType { get; set; }

        public string GarmentOperation { get; set; }

        public decimal? GarmentAmount { get; set; }

        public string TransactionId { get; set; }

        public string TransactionAuthorizationId { get; set; }

        public string TransactionStatus { get; set; }

        public DateTime? TransactionDate { get; set; }

        /// <summary>
        /// The operation's description and the date, e.g. "Refrendo 05/03/2024".
        /// </summary>
        public string TransactionDateString { get; set; }

        /// <summary>
        /// True when a voucher can be downloaded.
        /// </summary>
        public bool PrintAvailable { get; set; }

        /// <summary>
        /// False on the last receipt of each month.
        /// </summary>
        public bool ShowSeparationLine { get; set; }
    }
}
