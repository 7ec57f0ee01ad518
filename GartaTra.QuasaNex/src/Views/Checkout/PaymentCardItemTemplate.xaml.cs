/*
 * Renders one payment card as a tappable, selectable item, exposing the card, a delete flag and a
 * remove command as two-way bindable properties. Tapping the card toggles its selection and keeps
 * the page view model's SelectedCard and the other customer cards consistent with it. Tapping
 * delete hands the card to the bound remove command.
 */
using System.Windows.Input;
using GartaTra.QuasaNex.ViewModels.Checkout;
using GartaTra.Legacy.Models.GartaTraFase2;

namespace GartaTra.QuasaNex.Views.Checkout;

public partial class PaymentCardItemTemplate : ContentView
{
    public static readonly BindableProperty CardProperty =
        BindableProperty.Create(nameof(Card), typeof(CardDetailGartaTraFase2), typeof(PaymentCardItemTemplate), new CardDetailGartaTraFase2(), BindingMode.TwoWay);
    public CardDetailGartaTraFase2 Card
    {
        get => (CardDetailGartaTraFase2)GetValue(CardProperty);
        set => SetValue(CardProperty, value);
    }

    public static readonly BindableProperty IsDeleteProperty =
        BindableProperty.Create(nameof(IsDelete), typeof(bool), typeof(PaymentCardItemTemplate), default(bool), BindingMode.TwoWay);
    public bool IsDelete
    {
        get => (bool)GetValue(IsDeleteProperty);
        set => SetValue(IsDeleteProperty, value);
    }

    public static readonly BindableProperty RemoveCardCommandProperty =
        BindableProperty.Create(nameof(RemoveCardCommand), typeof(ICommand), typeof(PaymentCardItemTemplate), default(ICommand), BindingMode.TwoWay);
    public ICommand RemoveCardCommand
    {
        get => (ICommand)GetValue(RemoveCardCommandProperty);
        set => SetValue(RemoveCardCommandProperty, value);
    }
    
    public PaymentCardItemTemplate() 
        => InitializeComponent();

    private void TapGestureRecognizerTapped(object sender, EventArgs e)
    {
        // Taps do nothing unless a card is set, the BindingContext is the payment page view model
        // and the card is enabled.
        if (Card == null || BindingContext is not PaymentMethodPageViewModel viewModel ||
            Card.IsCardEnabled == false) return;

        Card.IsSelected = !Card.IsSelected;
        // Deselecting clears SelectedCard, so the view model never points at an unselected card.
        viewModel.SelectedCard = Card.IsSelected ? Card : null;
        // Other cards are matched by IdOpenpay, not by reference; selecting card A while B is
        // selected sets B to false.
        foreach (var customerCard in viewModel.CustomerCards.Where(customerCard =>
                     customerCard.IdOpenpay != Card.IdOpenpay))
        {
            customerCard.IsSelected = false;
        }
    }

    /// <summary>
    /// Passes the card as the command parameter; nothing happens when no command is bound.
    /// </summary>
    private void DeleteTapGestureRecognizerTapped(object sender, EventArgs e) 
        => RemoveCardCommand?.Execute(Card);
}
