/*
 * Loads the payment view's layout and re-measures its scroll view whenever a section changes size.
 */
using System.Runtime.CompilerServices;

namespace GartaTra.QuasaNex.Views.Checkout.ContentViews;

public partial class PaymentMethodContentView : ContentView
{
	public PaymentMethodContentView()
	{
		InitializeComponent();
    }

    void SectionSizeChanged(object sender, EventArgs e)
    {
        // Makes the scroll view measure its content again, so its scroll extent follows the new
        // section size.
        scrollview.InvalidateMeasure();
    }
}
