namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// A car sub-brand (model) of a brand.
    /// </summary>
    public class Model
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string BrandId { get; set; }
    }
}
