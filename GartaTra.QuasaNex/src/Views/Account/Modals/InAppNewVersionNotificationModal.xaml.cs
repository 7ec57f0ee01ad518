/*
 * Shows a popup announcing a new app version, sized from the screen and filled with texts and a
 * picture from remote settings. The constructor builds the XAML, sizes the picture and frame, then
 * starts loading the settings without awaiting them, so XAML defaults show until values arrive.
 * Tapping the close image removes the popup; tapping the update control opens the store.
 */
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Devices;
using GartaTra.Domain.Models.Firebase.RemoteConfig.Settings;
using GartaTra.UI.Buttons;
using GartaTra.UI.Extensions;
using GartaTra.UI.Labels;
using GartaTra.UI.Popups;
using Mopups.Services;

namespace GartaTra.QuasaNex.Views.Account.Modals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InAppNewVersionNotificationModal : BasePopup
    {
        public InAppNewVersionNotificationModal()
        {
            InitializeComponent();
            Initialization();
            SettingFirebaseRemoteConfig();
        }

        public override void Initialization()
        {
            // Pixel width divided by density gives device-independent units: a 1080-pixel screen
            // at density 3 yields 360, so the picture and frame get 306.
            var displayWidth = DeviceDisplay.Current.MainDisplayInfo.Width / DeviceDisplay.Current.MainDisplayInfo.Density;
            picture.WidthRequest = popUp.WidthRequest = displayWidth * .85;
            // The height reuses the width, so the picture stays square.
            picture.HeightRequest = displayWidth * .85;
        }

        protected override async Task SettingFirebaseRemoteConfig()
        {
            var settingRemoteConfig = await GetSettingsRemoteConfig<NewVersionNotificationRemoteConfig>();

            // Each field below is applied only if present, so absent ones keep their XAML values.
            if (settingRemoteConfig?.InApp is not null)
            {
                if (settingRemoteConfig.InApp.Title is not null)
                {
                    title.SetRemoteConfig(settingRemoteConfig.InApp.Title);
                }

                if (settingRemoteConfig.InApp.Content is not null)
                {
                    content.SetRemoteConfig(settingRemoteConfig.InApp.Content);
                }

                if (settingRemoteConfig.InApp.UpdatedTextButton is not null)
                {
                    updatedButton.SetRemoteConfig(settingRemoteConfig.InApp.UpdatedTextButton);
                }
                
                if (settingRemoteConfig.InApp.ContentfulPictureId is not null)
                {
                    // The asset id is resolved to a URL before it becomes the picture source.
                    picture.Source = await Services.ContentfulService.GetAssetUrl(settingRemoteConfig.InApp.ContentfulPictureId);
                }
            }
        }
        
        /// <summary>
        /// The removal is animated and runs on the main thread.
        /// </summary>
        private void ImgCloseTapped(object sender, EventArgs e) =>
            MainThread.BeginInvokeOnMainThread(async () =>
                await MopupService.Instance.RemovePageAsync(this, true)
            );

        private void Clicked(object sender, TappedEventArgs e) =>
            MainThread.BeginInvokeOnMainThread(async () =>
                await Services.AppUpdateCheckerService.GoToStore()
            );
    }

}
