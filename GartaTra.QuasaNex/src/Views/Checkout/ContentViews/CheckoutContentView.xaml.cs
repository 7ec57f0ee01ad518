/*
 * Code-behind for a MAUI content view that builds its XAML-declared layout when constructed.
 */
namespace GartaTra.QuasaNex.Views.Checkout.ContentViews;

using Microsoft.Maui.Controls;
using GartaTra.QuasaNex.ViewModels.Checkout;
using GartaTra.UI.AppConstants;
using GartaTra.UI.Converters;
using GartaTra.UI.Resources.Strings;
using GartaTra.UI.Resources.Styles;
using CommunityToolkit.Maui.Converters;

public partial class CheckoutContentView : ContentView
{
	public CheckoutContentView()
	{
		// Builds the element tree from the matching XAML, so named controls are usable only after
		// this call.
		InitializeComponent();
	}
}
