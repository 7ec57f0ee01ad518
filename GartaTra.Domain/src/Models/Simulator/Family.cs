namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// A coin family (range); FamilyId 1 is money, which asks for a coin type and a quantity.
    /// </summary>
    public class Family
    {
        public int FamilyId { get; set; }

        public string Name { get; set; }
    }
}
