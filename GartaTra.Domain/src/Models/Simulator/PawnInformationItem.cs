namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// One line of an item's description, e.g. "Marca" and the brand chosen.
    /// </summary>
    public class PawnInformationItem
    {
        public string PropertyDescription { get; set; }

        public string PropertyItem { get; set; }
    }
}
