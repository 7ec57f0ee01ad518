/*
 * Code-behind for a content view whose layout is declared in XAML.
 */
using GartaTra.QuasaNex.ViewModels.PaymentReceipts;

namespace GartaTra.QuasaNex.Views.PaymentReceipts.ContentViews;

public partial class PaymentReceiptsContentView : ContentView
{
	public PaymentReceiptsContentView()
	{
		// Builds the XAML-declared controls before anything uses them.
		InitializeComponent();
	}
}
