namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// A coin type of the money family.
    /// </summary>
    public class Coin
    {
        public int TypeId { get; set; }

        public int FamilyId { get; set; }

        public string Name { get; set; }
    }
}
