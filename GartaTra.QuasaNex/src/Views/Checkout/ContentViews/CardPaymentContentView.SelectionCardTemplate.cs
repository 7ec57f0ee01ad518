/*
 * Builds the data template for card items in the payment view, wiring each item's delete command,
 * delete flag and select command to properties on the binding context of cardPayment rather than
 * on the item's own data.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using GartaTra.UI.ItemTemplates;

namespace GartaTra.QuasaNex.Views.Checkout.ContentViews
{
    /// <summary>
    /// CardPaymentContentView.xaml.cs.
    /// <para>
    ///     Represents the CardPaymentContentView component.
    ///     See the corresponding .xaml markup for layout details.
    /// </para>
    /// </summary>
    public partial class CardPaymentContentView : ContentView
    {
        private DataTemplate CreateSelectionCardTemplate()
        {
            return new DataTemplate(() =>
            {
                SelectionCardItemTemplate cardItem = new SelectionCardItemTemplate();
                // Each generated item gets its own name scope, so named elements inside repeated
                // items do not collide.
                NameScope.SetNameScope(cardItem, new NameScope());

                // The explicit source makes the path resolve through cardPayment's BindingContext,
                // since the item's own BindingContext is its card data.
                cardItem.SetBinding(SelectionCardItemTemplate.DeleteCommandProperty,
                    new Binding("BindingContext.DeleteCardCommand", source: cardPayment));
                cardItem.SetBinding(SelectionCardItemTemplate.IsDeleteProperty,
                    new Binding("BindingContext.IsDelete", source: cardPayment));
                // Selection uses the same source, so every item shares one SelectCardCommand.
                cardItem.SetBinding(SelectionCardItemTemplate.SelectedCommandProperty,
                    new Binding("BindingContext.SelectCardCommand", source: cardPayment));

                return cardItem;
            });
        }
    }
}
