/*
 * Flat storage row for one operation; it has no IsLoaded column, so that flag is lost when an
 * Operation is stored and restored through it.
 */
using System;
namespace GartaTra.Legacy.Models
{
    public class OperationPersistence
    {
        public int IdOperation { get; set; }
        public string Folio { get; set; }
        public string Type { get; set; }
        public string OperationName { get; set; }
        public Decimal Amount { get; set; }
        public bool IsLastOperation { get; set; }
        public string PatidaId { get; set; }
        public int TypeId { get; set; }
    }
}
