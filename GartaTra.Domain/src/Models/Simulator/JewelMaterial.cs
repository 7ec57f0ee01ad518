namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// A jewel metal; Description is the metal code sent in the appraisal, e.g. "AU".
    /// </summary>
    public class JewelMaterial
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }
    }
}
