/*
 * Builds the template that renders each Oxxo payment entry, binding its amount, description,
 * folio, last-entry flag and operation to a new item control.
 */
using GartaTra.QuasaNex.ViewModels.Checkout;
using GartaTra.UI.ItemTemplates;
using Microsoft.Maui.Controls;
namespace GartaTra.QuasaNex.Views.Checkout.ContentViews;

public partial class OxxoPaymentReferenceContentView : ContentView
{
    /// <summary>
    /// The lambda runs each time the template is instantiated, so no control is shared between
    /// entries.
    /// </summary>
    static DataTemplate CreatePaymentItemTemplate() => new(() =>
    {
        PawnPaymentOxxoItemTemplate item = new();
        // The nameof paths follow renames of PawnPaymentOxxo properties and resolve against each
        // entry's binding context.
        item.SetBinding(PawnPaymentOxxoItemTemplate.AmountProperty, new Binding(nameof(PawnPaymentOxxo.Amount)));
        item.SetBinding(PawnPaymentOxxoItemTemplate.DescriptionProperty, new Binding(nameof(PawnPaymentOxxo.Description)));
        item.SetBinding(PawnPaymentOxxoItemTemplate.FolioProperty, new Binding(nameof(PawnPaymentOxxo.Folio)));
        item.SetBinding(PawnPaymentOxxoItemTemplate.IsLastProperty, new Binding(nameof(PawnPaymentOxxo.IsLast)));
        item.SetBinding(PawnPaymentOxxoItemTemplate.OperationProperty, new Binding(nameof(PawnPaymentOxxo.Operation)));
        return item;
    });
}
