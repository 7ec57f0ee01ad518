/*
 * Tab item built on BaseTabItemEltenor, with its layout declared in XAML.
 */
using Microsoft.Maui.Controls;

namespace GartaTra.UI.Tabs;

public partial class LabelTabItemEltenor : BaseTabItemEltenor
{
	public LabelTabItemEltenor()
	{
		// Creates the controls declared in the paired XAML markup.
		InitializeComponent();
	}
}
