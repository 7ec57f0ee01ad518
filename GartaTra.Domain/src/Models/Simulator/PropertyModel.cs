using GartaTra.Domain.Enums.Simulator;

namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// An electronics simulation carried from the offer to the branch finder and the success page:
    /// the item's specs, the loan offered, and the branch and postal code chosen.
    /// </summary>
    public class PropertyModel
    {
        public ElectronicsType ElectronicsType { get; set; }

        public string ElectronicDescription { get; set; }

        public string PropertyOne { get; set; }

        public string PropertyTwo { get; set; }

        public string PropertyThree { get; set; }

        public string PropertyFour { get; set; }

        public string PropertyFive { get; set; }

        public string PropertySix { get; set; }

        public List<PawnInformationItem> ItemsInformation { get; set; } = new();

        public int Amount { get; set; }

        public string Invoice { get; set; }

        public string IconSource { get; set; }

        public string PawnPlace { get; set; }

        public string CPNumber { get; set; }
    }
}
