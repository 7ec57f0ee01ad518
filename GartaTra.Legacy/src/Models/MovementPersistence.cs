/*
 * Flat storage row for one movement; the PartidasModel and PatidaPersistence constructors copy it
 * field by field to and from Movement.
 */
using System;
namespace GartaTra.Legacy.Models
{
    public class MovementPersistence
    {
        public int IdMovement { get; set; }
        public DateTime OperationDate { get; set; }
        public string OperationType { get; set; }
        public int? BranchOffice { get; set; }
        public Decimal? Amount { get; set; }
        public int? IdOperation { get; set; }
        public string MovementType { get; set; }
        public string PatidaId { get; set; }
    }
}
