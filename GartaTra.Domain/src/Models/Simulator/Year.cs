namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// A car model year; CarYear is read from the first four characters of the name.
    /// </summary>
    public class Year
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string ModelId { get; set; }

        public int CarYear { get; set; }
    }
}
