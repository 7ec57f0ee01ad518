using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Models.Simulator;

namespace GartaTra.Domain.Interfaces.ViewModels.Simulator
{
    /// <summary>
    /// Brand watch simulator: brand, model line and the watch chosen from its list.
    /// ChooseWatchCommand takes the watch touched.
    /// </summary>
    public interface IWatchBrandViewViewModel
    {
        ExtendedDetail SelectedBrand { get; set; }

        string ErrorBrand { get; }

        bool IsValidBrand { get; }

        ExtendedDetail SelectedModel { get; set; }

        string ErrorModel { get; }

        bool IsValidModel { get; }

        WatchWrapper SelectedWatch { get; set; }

        IRelayCommand<WatchWrapper> ChooseWatchCommand { get; }

        IAsyncRelayCommand OpenPaymentSchemeCommand { get; }
    }
}
