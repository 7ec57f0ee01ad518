using System;
namespace GartaTra.Legacy.Models
{
    /// <summary>
    /// Stored form of a pawn's Excess; PatidaId holds the owning pawn's Folio.
    /// </summary>
    public class ExcessPersistence
    {
        public string PatidaId { get; set; }
        public DateTime? EndSaleDate { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? SaleDate { get; set; }
        public decimal? ExcessAmount { get; set; }
        public decimal? SaleAmount { get; set; }
    }
}
