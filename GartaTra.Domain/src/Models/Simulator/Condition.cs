namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// A jewel workmanship condition from the hechura catalog; Abreviatura is sent as the
    /// appraisal range.
    /// </summary>
    public class Condition
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Abreviatura { get; set; }
    }
}
