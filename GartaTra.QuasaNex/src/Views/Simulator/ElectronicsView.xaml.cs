/*
 * Builds the view and initializes an ElectronicsViewViewModel whenever one becomes its binding
 * context.
 */
namespace GartaTra.QuasaNex.Views.Simulator;

public partial class ElectronicsView
{
	public ElectronicsView()
	{
		InitializeComponent();
	}

	protected override void OnBindingContextChanged()
	{
		base.OnBindingContextChanged();
		
		// Other context types are skipped, and each new assignment initializes again.
		if (BindingContext is ViewModels.Simulator.ElectronicsViewViewModel viewModel)
		{
			viewModel.Initialize();
		}
	}
}
