namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// A car version; Class and the year choose the mileage bands.
    /// </summary>
    public class Version
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string ModelId { get; set; }

        public decimal? SalePrice { get; set; }

        public string Class { get; set; }
    }
}
