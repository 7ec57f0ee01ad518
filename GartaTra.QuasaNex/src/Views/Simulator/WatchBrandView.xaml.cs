using GartaTra.QuasaNex.ViewModels.Simulator;

namespace GartaTra.QuasaNex.Views.Simulator;

public partial class WatchBrandView
{
	public WatchBrandView()
	{
		InitializeComponent();
	}

	protected override void OnBindingContextChanged()
	{
		base.OnBindingContextChanged();

		// As WatchGoldView: the brand catalog loads when the view model arrives.
		if (this.BindingContext is WatchBrandViewViewModel viewModel)
		{
			viewModel.Initialize();
		}
	}
}
