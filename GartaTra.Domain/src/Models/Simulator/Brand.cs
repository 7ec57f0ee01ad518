namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// A car brand; Id is the registry id the sub-brands are asked by.
    /// </summary>
    public class Brand
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}
