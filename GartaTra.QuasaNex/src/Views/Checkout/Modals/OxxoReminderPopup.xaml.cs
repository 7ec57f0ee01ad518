/*
 * Fills this bottom sheet's labels with text fetched from remote config, keeping the markup's own
 * text when the config lacks the needed sections.
 */
using System.Threading.Tasks;
using GartaTra.Domain.Models.Firebase.RemoteConfig.Views;
using GartaTra.UI.Extensions;
using GartaTra.UI.Popups;


namespace GartaTra.QuasaNex.Views.Checkout.Modals;

public partial class OxxoReminderPopup : BottomSheetBaseEltenor
{
    public OxxoReminderPopup()
    {
        InitializeComponent();
        // This call is not awaited, so the constructor returns before the labels are updated.
        SettingFirebaseRemoteConfig();
    }

    protected override async Task SettingFirebaseRemoteConfig()
    {
        // The fetch and the label updates run on the main thread, where UI elements are changed.
        await MainThread.InvokeOnMainThreadAsync(async () =>
        {
            OxxoPaymentReferenceRemoteConfig data = await GetSettingsRemoteConfig<OxxoPaymentReferenceRemoteConfig>();
            if(data?.OxxoModalView is not null)
            {
                // All four labels are set only when ImportantView is also present; otherwise none
                // change.
                if(data.OxxoModalView?.ImportantView is not null)
                {
                    _titleLbl.SetRemoteConfig(data.OxxoModalView.TitleLabel);
                    _contentStepsView.SetRemoteConfig(data.OxxoModalView.ContentLabel);
                    _titleRemindLbl.SetRemoteConfig(data.OxxoModalView.ImportantView.TitleLabel);
                    _contentRemindLbl.SetRemoteConfig(data.OxxoModalView.ImportantView.ContentLabel);
                }
            }
        });
    }
}
