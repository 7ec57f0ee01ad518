/*
 * Reports a payment-method selection to Firebase Analytics each time one of this view's expanders
 * opens, sending a fixed label chosen per handler; collapsing an expander reports nothing.
 */
using CommunityToolkit.Maui.Core;
using GartaTra.QuasaNex.Helpers;

namespace GartaTra.QuasaNex.Views.Checkout.ContentViews;

public partial class BancanetOrCitibanamexContentView : ContentView
{
	public BancanetOrCitibanamexContentView()
	{
		InitializeComponent();
	}

    private void BancanetExpandedChanged(object sender, ExpandedChangedEventArgs e)
    {
		// ExpandedChanged fires on collapse too, so this check keeps a closing expander from being
		// counted as a selection.
		if (e.IsExpanded)
		{
			FirebaseAnalyticsHelper.ReportSelectPaymentMethods("EXPANDER_BANCANET");
		}
	}


    private void AppCitibanamexExpandedChanged(object sender, ExpandedChangedEventArgs e)
    {
        if (e.IsExpanded)
        {
            FirebaseAnalyticsHelper.ReportSelectPaymentMethods("EXPANDER_BANCANET");
        }
    }


    private void BacanetAppCitibanamexExpandedChanged(object sender, ExpandedChangedEventArgs e)
    {
        if (e.IsExpanded)
        {
            // This handler sends its own label, distinct from the other two handlers.
            FirebaseAnalyticsHelper.ReportSelectPaymentMethods("EXPANDER_BANCANET_APP_CITIBANAMEX");
        }
    }
}
