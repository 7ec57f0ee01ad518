namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// A gold purity choice, e.g. Name "14K", CaratageK 14 (sent to the hechura catalog) and
    /// Description "14_Q" (sent as kilataje in the appraisal).
    /// </summary>
    public class Caratage
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public int CaratageK { get; set; }

        public string Description { get; set; }
    }
}
