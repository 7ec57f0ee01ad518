/*
 * Backs a MAUI resource dictionary whose entries come from XAML.
 */
using Microsoft.Maui.Controls;

namespace GartaTra.UI.Resources.Styles;

public partial class AlertStyles : ResourceDictionary
{
	public AlertStyles()
	{
		// Without this call the dictionary holds no resources.
		InitializeComponent();
	}
}
