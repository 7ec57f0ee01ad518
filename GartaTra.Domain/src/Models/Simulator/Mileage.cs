namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// A mileage band; a negative Penalty lowers the car's price.
    /// </summary>
    public class Mileage
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public decimal Penalty { get; set; }

        public string Class { get; set; }

        public int Model { get; set; }
    }
}
