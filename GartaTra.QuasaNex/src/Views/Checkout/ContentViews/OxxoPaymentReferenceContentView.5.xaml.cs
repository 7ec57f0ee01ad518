using GartaTra.QuasaNex.ViewModels.Checkout;
using CommunityToolkit.Maui.Views;


namespace GartaTra.QuasaNex.Views.Checkout.ContentViews;

public partial class OxxoPaymentReferenceContentView : ContentView
{
}
