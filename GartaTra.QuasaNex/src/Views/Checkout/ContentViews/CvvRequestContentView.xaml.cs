using GartaTra.QuasaNex.ViewModels.Checkout;

namespace GartaTra.QuasaNex.Views.Checkout.ContentViews;

public partial class CvvRequestContentView : ContentView
{
    public CvvRequestContentView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Each keystroke is checked, and pay is enabled only while the CVV passes its rules.
    /// </summary>
    private void CvvTextChanged(object sender, TextChangedEventArgs args)
    {
        if (BindingContext is not CvvRequestPageViewModel viewModel)
            return;

        viewModel.CardCvvValue.Value = args.NewTextValue;
        viewModel.CardCvvValue.Validate();
        viewModel.PaymentCommand.NotifyCanExecuteChanged();
    }
}
