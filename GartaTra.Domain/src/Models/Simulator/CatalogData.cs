namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// An option of an electronics picker: Id is the registry id the next step is asked by, Value
    /// its regKey.
    /// </summary>
    public class CatalogData
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }
    }
}
