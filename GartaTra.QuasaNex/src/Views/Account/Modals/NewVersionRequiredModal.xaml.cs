/*
 * Bottom-sheet modal saying a new app version is required. It loads its title, body and button
 * text from remote settings after construction, and a tap opens the app store.
 */
namespace GartaTra.QuasaNex.Views.Account.Modals;

using GartaTra.QuasaNex.Services;
using GartaTra.Domain.Models.Firebase.RemoteConfig.Settings;
using GartaTra.UI.Extensions;
using GartaTra.UI.Labels;
using GartaTra.UI.Popups;

using static GartaTra.Domain.Models.Firebase.RemoteConfig.Settings.NewVersionNotificationRemoteConfig;

public partial class NewVersionRequiredModal : BottomSheetBaseEltenor
{
    public NewVersionRequiredModal()
    {
        this.InitializeComponent();
        // The load is not awaited, so the constructor returns at once and the texts set by
        // InitializeComponent stay until the settings arrive.
        _ = SettingFirebaseRemoteConfig();
    }

    protected override async Task SettingFirebaseRemoteConfig()
    {
        NewVersionNotificationRemoteConfig? settings = await GetSettingsRemoteConfig<NewVersionNotificationRemoteConfig>();

        // If the settings or their modal section are missing, nothing changes, and each text is
        // replaced only when its own value is present.
        if (settings?.Modal is not null)
        {
            if (settings.Modal.Title is not null)
            {
                _title.SetRemoteConfig(settings.Modal.Title, true);
            }

            if (settings.Modal.Content is not null)
            {
                _content.SetRemoteConfig(settings.Modal.Content, true);
            }

            if (settings.Modal.UpdatedTextButton is not null)
            {
                _button.SetRemoteConfig(settings.Modal.UpdatedTextButton);
            }
        }
    }

    /// <summary>
    /// The store navigation is queued onto the main thread instead of running inside the tap
    /// handler.
    /// </summary>
    private void Clicked(object? sender, TappedEventArgs e) => MainThread.BeginInvokeOnMainThread(async () => await AppUpdateCheckerService.GoToStore());
}
