using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using GartaTra.UI.Auth;
using GartaTra.UI.Common;
using GartaTra.UI.Common.Controls;
using GartaTra.UI.Common.Controls.Common;
using GartaTra.UI.Common.Popups;
using GartaTra.UI.Contributions;
using GartaTra.UI.Dashboard;
using GartaTra.UI.Finances;
using GartaTra.UI.Members;
using GartaTra.UI.Notifications;
using GartaTra.UI.Providers;
using GartaTra.UI.Services;
using GartaTra.UI.Tabs;
using GartaTra.UI.Tournaments;
using GartaTra.UI.Users;
using GartaTra.UI.Vendors;
using GartatraInfos;
using Sharpnado.Tabs;

namespace GartaTra.UI.Resources.Styles;

public partial class TabStyles: ResourceDictionary
{
	public TabStyles()
	{
		// Loads the XAML styles; ColorResource and SizeResource are merged first so the styles'
		// StaticResource colours and sizes resolve.
		InitializeComponent();
	}
}
