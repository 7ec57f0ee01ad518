using GartaTra.QuasaNex.ViewModels.Checkout;

namespace GartaTra.QuasaNex.Views.Checkout.ContentViews;

public partial class CashPaymentContentView
{
    /// <summary>
    /// Code-behind for the cash-at-store payment section; behaviour lives in XAML.
    /// </summary>
    public CashPaymentContentView()
    {
        // Must run first so XAML-named elements exist before use.
        InitializeComponent();
    }
}
