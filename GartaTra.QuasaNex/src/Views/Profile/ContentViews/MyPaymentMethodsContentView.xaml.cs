/*
 * Code-behind for a .NET MAUI content view whose layout and bindings come entirely from its XAML
 * markup.
 */
using CommunityToolkit.Maui.Converters;
using Maui.Tabs.Plugin;
using GartaTra.QuasaNex.ViewModels.Profile;
using GartaTra.UI.Buttons;
using GartaTra.UI.ItemTemplates;
using GartaTra.UI.Labels;
using GartaTra.UI.Views.General;
using GartaTra.UI.Resources.Strings;

namespace GartaTra.QuasaNex.Views.Profile.ContentViews;

public partial class MyPaymentMethodsContentView : ContentView
{
	public MyPaymentMethodsContentView()
	{
		// Builds the controls declared in the XAML, so none of them exist until this call returns.
		InitializeComponent();
	}
}
