/*
 * Code-behind for a XAML content view that only loads its markup and adds no behaviour of its own.
 */
using GartaTra.QuasaNex.ViewModels.Home;
using GartaTra.Domain.Enums.Pawns;
using GartaTra.Domain.Models.Firebase.RemoteConfig;
using GartaTra.Domain.Models.Firebase.RemoteConfig.Pages;
using GartaTra.Domain.Models.Network.Response;
using GartaTra.Validation.Extensions;

namespace GartaTra.QuasaNex.Views.Home.ContentViews;

public partial class DashboardContentView : ContentView
{
	public DashboardContentView ()
	{
		// Builds the elements declared in the paired XAML file.
		InitializeComponent ();
	}
}
