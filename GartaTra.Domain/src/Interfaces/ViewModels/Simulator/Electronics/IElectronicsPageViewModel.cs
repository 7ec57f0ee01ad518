using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Enums.Simulator;
using GartaTra.Domain.Models.Simulator;
using System.Collections.ObjectModel;

namespace GartaTra.Domain.Interfaces.ViewModels.Simulator.Electronics
{
    /// <summary>
    /// Form of an electronics category: up to five pickers, each listed from the choice before, and
    /// the way on to the simulation once the category's last step is chosen.
    /// </summary>
    public interface IElectronicsPageViewModel
    {
        ElectronicsType ScreenType { get; set; }

        string Abbreviation { get; set; }

        string StepTitle { get; }

        string StepSubTitle { get; }

        string FirstPropertyTitle { get; }

        bool IsFirstPropertyVisible { get; }

        ObservableCollection<CatalogData> FirstItems { get; }

        CatalogData FirstItemSelected { get; set; }

        string ErrorFirst { get; }

        bool IsFirstPropertyValid { get; }

        string SecondPropertyTitle { get; }

        bool IsSecondPropertyVisible { get; }

        ObservableCollection<CatalogData> SecondItems { get; }

        CatalogData SecondItemSelected { get; set; }

        string ErrorSecond { get; }

        bool IsSecondPropertyValid { get; }

        string ThirdPropertyTitle { get; }

        bool IsThirdPropertyVisible { get; }

        ObservableCollection<CatalogData> ThirdItems { get; }

        CatalogData ThirdItemSelected { get; set; }

        string ErrorThird { get; }

        bool IsThirdPropertyValid { get; }

        string FourthPropertyTitle { get; }

        bool IsFourthPropertyVisible { get; }

        ObservableCollection<CatalogData> FourthItems { get; }

        CatalogData FourthItemSelected { get; set; }

        string ErrorFourth { get; }

        bool IsFourthPropertyValid { get; }

        string FifthPropertyTitle { get; }

        bool IsFifthPropertyVisible { get; }

        ObservableCollection<CatalogData> FifthItems { get; }

        CatalogData FifthItemSelected { get; set; }

        string ErrorFifth { get; }

        bool IsFifthPropertyValid { get; }

        IAsyncRelayCommand OpenSimulationCommand { get; }

        /// <summary>
        /// Gives the view model the page content its alerts are shown over.
        /// </summary>
        void SetAlertContent(View content);
    }
}
