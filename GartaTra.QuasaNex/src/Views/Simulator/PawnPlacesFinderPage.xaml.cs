/*
 * Code-behind for a page bound to the injected pawn-places finder view model. Once, at
 * construction, it fills three modal labels from a remote-config section. It forwards item and map
 * taps to the view model. Scrolling past 50 units collapses the verify button, and scrolling back
 * restores it. Safe-area changes become the page padding.
 */
namespace GartaTra.QuasaNex.Views.Simulator;

using Domain.Interfaces.ViewModels.Simulator;
using Domain.Models.Firebase.RemoteConfig.Modals;
using UI.Extensions;
using UI.Pages;
using ViewModels.Simulator;

public partial class PawnPlacesFinderPage : PageRootEltenor
{
    /// <summary>
    /// Rounded vertical scroll offset recorded on each handled scroll event.
    /// </summary>
    private int LastY;

    public PawnPlacesFinderPage(IPawnPlacesFinderPageViewModel pawnPlacesFinderPageViewModel)
    {
        this.InitializeComponent();
        this.BindingContext = pawnPlacesFinderPageViewModel;
        // The task is discarded so the constructor does not wait, and the labels update whenever
        // the settings arrive.
        _ = this.SettingFirebaseRemoteConfig();
    }

    protected override void OnAppearing()
    {
        // The content is handed to the view model only when the binding context is the concrete
        // PawnPlacesFinderPageViewModel.
        base.OnAppearing();
        (this.BindingContext as PawnPlacesFinderPageViewModel)?.SetAlertContent(this.Content);
    }

    private void ScrollViewScrolled(object sender, ScrolledEventArgs e)
    {
        var scrollView = (ScrollView)sender;

        // Events that arrive while the content still has zero width or height are ignored.
        if (scrollView is not null && scrollView.ContentSize.Height != 0 && scrollView.ContentSize.Width != 0)
        {
            // Rounded to the nearest integer, so 50.4 becomes 50 and keeps the button, while 50.6
            // becomes 51 and hides it.
            var currentY = Convert.ToInt32(e.ScrollY);

            if (currentY > 50)
            {
                // A zero height and hidden state let the button give up its layout space.
                this.buttonVerify.HeightRequest = 0;
                this.buttonVerify.IsVisible = false;
            }
            else
            {
                this.buttonVerify.HeightRequest = 48;
                this.buttonVerify.IsVisible = true;
            }

            this.LastY = currentY;
        }
    }

    protected override async Task SettingFirebaseRemoteConfig()
    {
        var settings = await GetSettingsRemoteConfig<SimulatorViewsRemoteConfig>();

        if (settings is not null && settings.EltenorSchedulesModal is not null)
        {
            var modal = settings.EltenorSchedulesModal;

            // All three strings must be present, otherwise every label is left as it was.
            if (modal is not null && modal.ContentOne is not null && modal.ContentTwo is not null && modal.Title is not null)
            {
                this.contentRemindLbl.SetRemoteConfig(settings.EltenorSchedulesModal.Title);
                this.contentBodyLbl.SetRemoteConfig(settings.EltenorSchedulesModal.ContentOne);
                this.contentBody2Lbl.SetRemoteConfig(settings.EltenorSchedulesModal.ContentTwo);
            }
        }
    }

    private void ItemTapGestureRecognizerTapped(object sender, TappedEventArgs e)
    {
        if (this.BindingContext is PawnPlacesFinderPageViewModel viewModel && e.Parameter is not null)
        {
            // Null parameters are ignored, and the tapped location becomes the selection.
            viewModel.SelectedItem = (Domain.Models.Simulator.SelectLocationItemModel)e.Parameter;
        }
    }

    private void MapTapGestureRecognizerTapped(object sender, TappedEventArgs e)
    {
        if (this.BindingContext is PawnPlacesFinderPageViewModel viewModel && e.Parameter is not null)
        {
            viewModel.LaunchMaps((Domain.Models.Simulator.SelectLocationItemModel)e.Parameter);
        }
    }

    protected override void OnSafeAreaChanged(Thickness safeArea)
    {
        base.OnSafeAreaChanged(safeArea);
        // The padding follows the platform insets so the content stays inside the safe area.
        this.Padding = safeArea;
    }
}
