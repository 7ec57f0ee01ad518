/*
 * Flat storage row for one available operation; the persistence constructors map OperationName to
 * and from Operation.Name and carry IsLoaded in both directions.
 */
namespace GartaTra.Legacy.Models
{
    public class OperationAvialablePersistence
    {
        public int IdOperation { get; set; }
        public string Folio { get; set; }
        public string Type { get; set; }
        public int TypeId { get; set; }
        public string OperationName { get; set; }
        public decimal Amount { get; set; }
        public bool IsLastOperation { get; set; }
        public string PatidaId { get; set; }
        public bool IsLoaded { get; set; }
    }
}
