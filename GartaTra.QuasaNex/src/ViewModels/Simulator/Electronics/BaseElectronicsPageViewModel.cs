/*
 * Chooses the concrete electronics view model that the page binds to, using the "ScreenType"
 * navigation parameter, then copies the "Abbreviation" and the type onto it. The child is created
 * once, on the first call that sees a handled type, and gets the same navigation, alert, loading
 * and session services this class holds. Later calls reuse that child and only refresh those two
 * properties.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using GartaTra.Domain.Enums.Simulator;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels;
using GartaTra.Domain.Interfaces.ViewModels.Simulator.Electronics;
using GartaTra.Domain.Parameters;

namespace GartaTra.QuasaNex.ViewModels.Simulator.Electronics;

/// <summary>
/// The ElectronicsPageViewModel class for ContentPage and ViewModel.
///</summary>
public partial class BaseElectronicsPageViewModel : BasePageViewModel, IBaseElectronicsPageViewModel
{
    /// <summary>
    /// Kept only to hand to the child view model built in OnApplyFirstParameters; this class does
    /// not call it itself.
    /// </summary>
    private readonly IUserSessionUseCases _userSessionUseCases;
    #region BINDABLE PROPERTIES
    /// <summary>
    /// Generated bindable property holding the current child; it stays null until
    /// OnApplyFirstParameters sees a handled type with all services present.
    /// </summary>
    [ObservableProperty]
    private IElectronicsPageViewModel _electronicsPageViewModel;
    #endregion

    #region PUBLIC METHODS
    /// <summary>
    /// Constructor - https://learn.microsoft.com/en-us/dotnet/csharp/programming-guide/classes-and-structs/constructors
    /// </summary>
    /// <param name="navigationService"></param>
    /// <param name="alertService"></param>
    /// <param name="loadingService"></param>
    public BaseElectronicsPageViewModel(INavigationService navigationService, IAlertService alertService, ILoadingService loadingService, IUserSessionUseCases userSessionUseCases) : base(
        navigationService,
        alertService,
        loadingService)
    {
        _userSessionUseCases = userSessionUseCases;
    }

    #region NAVIGATION EVENTS & METHODS METHODS
    /// <summary>
    /// https://learn.microsoft.com/en-us/dotnet/maui/fundamentals/shell/navigation
    /// You can apply Query Property Attribute to auto fill the bindable properties then you don't need to do it in OnNavigatedTo
    /// https://learn.microsoft.com/en-us/dotnet/api/microsoft.maui.controls.queryproperty
    /// </summary>
    public override void OnApplyFirstParameters(IParameters parameters)
    {
        base.OnApplyFirstParameters(parameters);

        // Without all three services no child can be built, so the method returns early and
        // Abbreviation and ScreenType are not applied either.
        if (NavigationService == null || AlertService == null || LoadingService == null) return;

        // Direct cast: any other IParameters implementation throws InvalidCastException here.
        var baseParameter = (BaseParameter)parameters;

        ElectronicsType type = (ElectronicsType)baseParameter.Parameters["ScreenType"];

        switch (type)
        {
            case ElectronicsType.Screens:
                // Each case creates a child only when none exists, so the first type wins: a call
                // with Laptops followed by one with Phones keeps the LaptopsViewModel, while
                // ScreenType below is still set to Phones.
                if (ElectronicsPageViewModel == null)
                {
                    ElectronicsPageViewModel = new ScreensViewModel(NavigationService, AlertService, LoadingService, _userSessionUseCases);
                }
                break;
            case ElectronicsType.Laptops:
                if (ElectronicsPageViewModel == null)
                {
                    ElectronicsPageViewModel = new LaptopsViewModel(NavigationService, AlertService, LoadingService, _userSessionUseCases);
                }
                break;
            case ElectronicsType.Consoles:
                if (ElectronicsPageViewModel == null)
                {
                    ElectronicsPageViewModel = new ConsolesViewModel(NavigationService, AlertService, LoadingService, _userSessionUseCases);
                }
                break;
            case ElectronicsType.Phones:
                if (ElectronicsPageViewModel == null)
                {
                    ElectronicsPageViewModel = new PhonesViewModel(NavigationService, AlertService, LoadingService, _userSessionUseCases);
                }
                break;
            case ElectronicsType.Tablets:
                if (ElectronicsPageViewModel == null)
                {
                    ElectronicsPageViewModel = new TabletsViewModel(NavigationService, AlertService, LoadingService, _userSessionUseCases);
                }
                break;
        }

        // Still null when the first type seen is not one of the five cases.
        if (ElectronicsPageViewModel != null)
        {
            // Applied on every call, including when the child is reused.
            ElectronicsPageViewModel.Abbreviation = (string)baseParameter.Parameters["Abbreviation"];
            ElectronicsPageViewModel.ScreenType = type;
        }
    }
    #endregion
    #endregion
}
