/*
 * Defines a content view whose constructor builds its controls from XAML markup.
 */
using GartaTra.QuasaNex.ViewModels.Help;

namespace GartaTra.QuasaNex.Views.Help.ContentViews;

public partial class HelpsContentView : ContentView
{
	public HelpsContentView()
	{
		InitializeComponent();
	}
}
