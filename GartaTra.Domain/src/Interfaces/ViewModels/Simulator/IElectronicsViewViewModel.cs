using CommunityToolkit.Mvvm.Input;

namespace GartaTra.Domain.Interfaces.ViewModels.Simulator
{
    /// <summary>
    /// Electronics simulator: the category picked by its tab index and the way on to its
    /// form.
    /// </summary>
    public interface IElectronicsViewViewModel
    {
        string ScreenSource { get; }

        string LaptopSource { get; }

        string ConsoleSource { get; }

        string PhoneSource { get; }

        string TabletSource { get; }

        int SelectedElectronicType { get; set; }

        bool ViewEnabled { get; }

        IAsyncRelayCommand OpenElectronicsFormCommand { get; }
    }
}
