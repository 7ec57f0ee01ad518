/*
 * MAUI resource dictionary whose entries are declared in its XAML markup.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using GartaTra.UI.Tabs;
using Sharpnado.Tabs;

namespace GartaTra.UI.Resources.Styles;

public partial class TabStyles: ResourceDictionary
{
	public TabStyles()
	{
		// Without this call the dictionary stays empty.
		InitializeComponent();
	}
}
