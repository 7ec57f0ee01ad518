/*
 * Bottom sheet that fills its title and body text from remote config after it is built, and closes
 * itself when the continue button is pressed.
 */
using CommunityToolkit.Maui.Core.Extensions;
using GartaTra.Domain.Models.Firebase.RemoteConfig.Modals;
using GartaTra.UI.Extensions;
using GartaTra.UI.Popups;

#nullable disable
namespace GartaTra.QuasaNex.Views.Account.Modals
{

    [Microsoft.Maui.Controls.Xaml.XamlCompilation(Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
    public partial class DuringWorkHoursModal : BottomSheetBaseEltenor
    {
        public DuringWorkHoursModal()
        {
            this.InitializeComponent();

            // Not awaited, so the constructor returns before the remote values arrive and the
            // labels are filled in later.
            SettingFirebaseRemoteConfig();
        }

        protected override async Task SettingFirebaseRemoteConfig()
        {
            var duringWorkHours = await GetSettingsRemoteConfig<DuringWorkHoursModalRemoteConfig>();

            // When no config is returned, both labels keep their markup text.
            if (duringWorkHours != null)
            {
                _title.SetRemoteConfig(duringWorkHours.Title);

                _content.SetRemoteConfig(duringWorkHours.Content);
            }
        }

        void ContinueButtonClicked(Object sender, System.EventArgs e)
        {
            // Closing is queued onto the main thread.
            MainThread.BeginInvokeOnMainThread(async () => await Close());
        }
    }
}
