/*
 * Code-behind for a MAUI content view whose constructor only loads its XAML-declared layout.
 */
using Microsoft.Maui.Controls;

namespace GartaTra.QuasaNex.Views.Home.ContentViews;

public partial class PromotionsContentView : ContentView
{
	public PromotionsContentView()
	{
		// Builds the controls declared in the paired XAML; without this call the view stays empty.
		InitializeComponent();
	}
}
