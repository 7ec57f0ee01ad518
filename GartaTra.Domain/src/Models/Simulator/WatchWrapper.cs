using CommunityToolkit.Mvvm.ComponentModel;

namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// A watch as the brand simulator lists it. The photo arrives after the list is shown, and the
    /// selection changes while it is shown, so both notify.
    /// </summary>
    public partial class WatchWrapper : ObservableObject
    {
        public string Name { get; set; }

        public decimal Cost { get; set; }

        public string ImageLocation { get; set; }

        [ObservableProperty]
        private ImageSource _image;

        [ObservableProperty]
        private bool _isSelected;
    }
}
