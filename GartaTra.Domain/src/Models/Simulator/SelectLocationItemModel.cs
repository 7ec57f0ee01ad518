using CommunityToolkit.Mvvm.ComponentModel;

namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// A branch found by postal code. Only the selection changes while the list is shown.
    /// </summary>
    public partial class SelectLocationItemModel : ObservableObject
    {
        public string PawnName { get; set; }

        public string PawnDirection { get; set; }

        public string ShortPawnDirection { get; set; }

        /// <summary>
        /// Distance in kilometres, as shown.
        /// </summary>
        public string DirectionDistance { get; set; }

        public string MapDirection { get; set; }

        public string GoogleMapsDirection { get; set; }

        public bool IsRecomended { get; set; }

        public bool CanSelect { get; set; }

        [ObservableProperty]
        private bool _isSelected;
    }
}
