namespace GartaTra.Legacy.Models
{
    /// <summary>
    /// Stored form of a pawn's Balance; PatidaId holds the owning pawn's Folio.
    /// </summary>
    public class BalancePersistence
    {
        public string PatidaId { get; set; }
        public decimal UnpawnAmount { get; set; }
        public decimal EndorsementAmount { get; set; }
    }
}
