/*
 * Loads the view's markup, then calls Initialize on a WatchGoldViewViewModel each time one becomes
 * the binding context.
 */
using GartaTra.QuasaNex.ViewModels.Simulator;
using GartaTra.UI.Touchables;

namespace GartaTra.QuasaNex.Views.Simulator;

public partial class WatchGoldView
{
	public WatchGoldView()
	{
		InitializeComponent();
	}

	protected override void OnBindingContextChanged()
	{
		base.OnBindingContextChanged();

		// A null or any other context type is skipped without initialization.
		if (this.BindingContext is WatchGoldViewViewModel viewModel)
		{
			viewModel.Initialize();
		}
	}
}
