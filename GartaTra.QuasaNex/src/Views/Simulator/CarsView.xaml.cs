/*
 * Loads the view's markup and calls Initialize on each CarsViewViewModel assigned as its binding
 * context.
 */
using GartaTra.QuasaNex.ViewModels.Simulator;

namespace GartaTra.QuasaNex.Views.Simulator;

public partial class CarsView : ContentView
{
	public CarsView()
	{
		InitializeComponent();
	}

	protected override void OnBindingContextChanged()
	{
		base.OnBindingContextChanged();
		// Null or other context types are skipped; reassigning a view model reruns Initialize.
		if (BindingContext is CarsViewViewModel vm)
		{
			vm.Initialize();
		}
	}
}
