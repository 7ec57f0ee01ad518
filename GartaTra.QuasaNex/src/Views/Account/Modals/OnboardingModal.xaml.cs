/*
 * Shows an onboarding bottom sheet whose slides and update button are driven by remote settings.
 * On appearing, it loads the settings, turns each slide's picture id into an image URL, binds the
 * slides to a carousel and stops the loading indicator, while a counter tracks the visible slide.
 */
using GartaTra.QuasaNex.Services;
using GartaTra.Domain.Models.Firebase.RemoteConfig.Settings;
using GartaTra.UI.Extensions;
using GartaTra.UI.Popups;

namespace GartaTra.QuasaNex.Views.Account.Modals;

public partial class OnboardingModal : BottomSheetBaseEltenor
{
    public OnboardingModal()
    {
        InitializeComponent();
    }

    protected override async Task SettingFirebaseRemoteConfig()
    {
        var remoteConfig = await GetSettingsRemoteConfig<NewVersionNotificationRemoteConfig>();
        if (remoteConfig?.OnBoarding?.UpdatedTextButton is not null)
        {
            _updateButton.SetRemoteConfig(remoteConfig.OnBoarding.UpdatedTextButton);
        }
        // Set whether or not settings loaded, so the button depends only on an optional update
        // existing.
        _updateButton.IsVisible = await AppUpdateCheckerService.IsNewVersionAvailableButOptional();

        var items = remoteConfig?.OnBoarding?.Views;
        if (items is not null)
        {
            foreach (var i in items.Where(item => item?.ContentfulPictureId is not null))
            {
                // URLs are fetched one after another and written onto the slide objects before
                // they are bound.
                i.ImageUrl = await ContentfulService.GetAssetUrl(i.ContentfulPictureId ?? string.Empty);
            }
            
            _totalCount.Text = items.Count.ToString();
            _currentCount.Text = "1";
            
            carousel.ItemsSource = remoteConfig!.OnBoarding!.Views;
            // With no slides configured, this block is skipped and the indicator is left
            // unchanged.
            loading.IsRefreshing = false;
        }
    }

    private void CarouselPositionChanged(object? sender, PositionChangedEventArgs e)
    {
        // Positions are zero-based, so position 0 shows "1".
        _currentCount.Text = (e.CurrentPosition + 1).ToString();
    }

    private void UpdateTapped(object? sender, TappedEventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            await AppUpdateCheckerService.GoToStore();
        });
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Not awaited, so the sheet appears while settings are still loading.
        SettingFirebaseRemoteConfig();
    }
}
