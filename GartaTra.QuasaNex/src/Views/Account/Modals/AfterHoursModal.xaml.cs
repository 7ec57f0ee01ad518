using Microsoft.Maui.Controls.Xaml;
using GartaTra.Domain.Models.Firebase.RemoteConfig.Modals;
using GartaTra.UI.Extensions;
using GartaTra.UI.Popups;

namespace GartaTra.QuasaNex.Views.Account.Modals;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AfterHoursModal : BottomSheetBaseEltenor
{
    public AfterHoursModal()
    {
        InitializeComponent();
        // The constructor cannot await, so the title and content change after the sheet is built.
        // Any exception from the discarded task is never observed here.
        _ = SettingFirebaseRemoteConfig();
    }

    private void Click(object sender, System.EventArgs e)
    {
        Close();
    }

    protected override async System.Threading.Tasks.Task SettingFirebaseRemoteConfig()
    {
        AfterHoursModalRemoteCofig config = await GetSettingsRemoteConfig<AfterHoursModalRemoteCofig>();
        // Both Title and Content must be present. If either is null, neither label changes and the
        // XAML text stays.
        if (config != null && config.Content != null && config.Title != null)
        {
            FirebaseRemoteConfigExtension.SetRemoteConfig(_title, config.Title, true);
            FirebaseRemoteConfigExtension.SetRemoteConfig(_content, config.Content, true);
        }
    }
}
