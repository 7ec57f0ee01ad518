/*
 * Code-behind for a XAML content view whose constructor only builds the markup-declared controls.
 */
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.UI.Tabs;
using System.Diagnostics.CodeAnalysis;

namespace GartaTra.QuasaNex.Views.Simulator;

public partial class WatchesView : ContentView
{
	public WatchesView()
	{
        InitializeComponent();
	}
}
