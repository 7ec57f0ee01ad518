/*
 * Fills a payment section's title and content labels from remote config fetched on the main
 * thread, and reports an analytics event whenever one of its expanders opens. The constructor
 * starts the fetch right after InitializeComponent, so the labels exist before their texts are
 * set.
 */
using CommunityToolkit.Maui.Core;
using GartaTra.QuasaNex.Helpers;
using GartaTra.Domain.Interfaces.DependencyServices.Firebase;
using GartaTra.Domain.Models.Firebase.RemoteConfig.Views;
using GartaTra.UI.Extensions;
using Microsoft.Maui.ApplicationModel;

namespace GartaTra.QuasaNex.Views.Checkout.ContentViews;

public partial class CashPaymentContentView : ContentView
{
    /// <summary>
    /// Code-behind for the cash-at-store payment section: its remote texts and the analytics of its expanders.
    /// </summary>
    public CashPaymentContentView()
    {
        InitializeComponent();
        // Not awaited, so the constructor returns and the view shows before the remote texts are
        // applied.
        SettingFirebaseRemoteConfig();
    }

    private async Task SettingFirebaseRemoteConfig()
    {
        // Label updates belong on the UI thread, so the whole fetch-and-set runs there.
        await MainThread.InvokeOnMainThreadAsync(async () => 
        {
            var remoteConfig = await DependencyService.Get<IFirebaseRemoteConfig>()
                .FetchActivateAndGetAsync<OxxoPaymentReferenceRemoteConfig>(nameof(OxxoPaymentReferenceRemoteConfig), null);

            // When the config has no view section, both labels are left untouched.
            if (remoteConfig.OxxoPaymentView is not null)
            {
                var oxxoPaymentView = remoteConfig.OxxoPaymentView;

                _title.SetRemoteConfig(oxxoPaymentView.TitleLabel);

                _content.SetRemoteConfig(oxxoPaymentView.ContentLabel);
            }
        });
    }

    private void CashExpander(object sender, ExpandedChangedEventArgs e)
    {
        // Collapsing reports nothing; only a change to expanded sends an event.
        if (e.IsExpanded)
        {
            FirebaseAnalyticsHelper.ReportSelectPaymentMethods("EXPANDER_EFECTIVO");
        }
    }

    private void BranchesMonteExpander(object sender, ExpandedChangedEventArgs e)
    {
        if (e.IsExpanded)
        {
            FirebaseAnalyticsHelper.ReportSelectPaymentMethods("EXPANDER_SUCURSALES_MONTE");
        }
    }

    private void BranchesCitibanamexExpander(object sender, ExpandedChangedEventArgs e)
    {
        if (e.IsExpanded)
        {
            FirebaseAnalyticsHelper.ReportSelectPaymentMethods("EXPANDER_SUCURSALES_MONTE");
        }
    }

    private void OxxoExpander(object sender, ExpandedChangedEventArgs e)
    {
        if (e.IsExpanded)
        {
            FirebaseAnalyticsHelper.ReportSelectPaymentMethods("EXPANDER_OXXO");
        }
    }
}
