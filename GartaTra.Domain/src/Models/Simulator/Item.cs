using CommunityToolkit.Mvvm.ComponentModel;

namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// A payment plan offered for jewels, coins or watches: loan (Price1), total to pay (Price2)
    /// and monthly interest (Price3).
    /// </summary>
    public partial class Item : ObservableObject
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description1 { get; set; }

        public string Description2 { get; set; }

        public string Description3 { get; set; }

        public decimal Price1 { get; set; }

        public decimal Price2 { get; set; }

        public decimal Price3 { get; set; }

        [ObservableProperty]
        private bool _isSelected;
    }
}
