/*
 * Success screen that, when built, collects the string form of each navigation-stack page from two
 * below a shared stored index up to the top; when shown, it pops itself and routes to
 * ScenarioOptionsPage. The static IndexIntoStack links both steps.
 */
using GartaTra.QuasaNex.Views.AuthenticationFlow;
using GartaTra.UI.Interfaces;
using GartaTra.UI.Pages;
using GartaTra.QuasaNex.ViewModels.Simulator;
using GartaTra.QuasaNex.Business;

namespace GartaTra.QuasaNex.Views.Simulator;

public partial class SuccessSimulationPage : PageRootEltenor
{
    public SuccessSimulationPage(ISimulatorViewModel viewModel)
    {
        this.BindingContext = viewModel;
        NavigationPage.SetHasNavigationBar(this, false);
        var indexInicioBase = ViewModels.Base.BaseViewModel.IndexIntoStack;
        var lstPaginasQuitar = new List<string>();
        // An index at or past the stack count is clamped to the last position; with count 5 and
        // index 7 it becomes 4, so entries 2 through 4 are collected.
        if (indexInicioBase >= Shell.Current.Navigation.NavigationStack.Count())
        {
            indexInicioBase = (Shell.Current.Navigation.NavigationStack.Count() - 1);
            for (int i = (indexInicioBase - 2); i < Shell.Current.Navigation.NavigationStack.Count(); i++)
            {
                var currentpagePath = Shell.Current.Navigation.NavigationStack[i].ToString();
                lstPaginasQuitar.Add(currentpagePath);
            }
        }
        else
        {
            for (int i = (indexInicioBase - 2); i < Shell.Current.Navigation.NavigationStack.Count(); i++)
            {
                var currentpagePath = Shell.Current.Navigation.NavigationStack[i].ToString();
                lstPaginasQuitar.Add(currentpagePath);
            }
        }
        // The list is assigned only when the stack holds more than two pages.
        if (Shell.Current.Navigation.NavigationStack.Count() > 2)
        {
            this.DeletePages = lstPaginasQuitar;
        }
        InitializeComponent();
        SetDynamicResources(Resources);
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();
        // Zero means nothing is stored yet, so the current stack count becomes the base that later
        // constructions read.
        if (ViewModels.Base.BaseViewModel.IndexIntoStack == 0)
            ViewModels.Base.BaseViewModel.IndexIntoStack = Shell.Current.Navigation.NavigationStack.Count();
        await App.Current.MainPage.Navigation.PopAsync();
        await Shell.Current.GoToAsync(nameof(ScenarioOptionsPage));
    }
}
