using GartaTra.QuasaNex.ViewModels.Checkout;

namespace GartaTra.QuasaNex.Views.Checkout.ContentViews;

public partial class OxxoPaymentReferenceContentView : ContentView
{
}
