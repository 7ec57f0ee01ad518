/*
 * Card row for choosing a card to pay with. A tap on Card passes the row's BindingContext to
 * SelectedCommand, unless the row is in delete mode. A data trigger on IsSelected recolours the
 * card's border and background.
 */
using System.Windows.Input;

namespace GartaTra.UI.ItemTemplates;

/// <summary>
/// Card row to pay with: a tap on the card runs SelectedCommand with the card, and the card's
/// IsSelected outlines it.
/// </summary>
public class SelectionCardItemTemplate : CardPaymentItemTemplate
{
    public static readonly BindableProperty SelectedCommandProperty =
        BindableProperty.Create(nameof(SelectedCommand), typeof(ICommand), typeof(SelectionCardItemTemplate));

    public ICommand SelectedCommand
    {
        get => (ICommand)GetValue(SelectedCommandProperty);
        set => SetValue(SelectedCommandProperty, value);
    }

    public SelectionCardItemTemplate()
    {
        Card.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() =>
        {
            // A null SelectedCommand, or one whose CanExecute returns false, makes the comparison
            // false, so the tap does nothing.
            if (!IsDelete && SelectedCommand?.CanExecute(BindingContext) == true)
                SelectedCommand.Execute(BindingContext);
        }) });

        // The binding has no source, so IsSelected is read from the card's binding context. When
        // it turns false, the trigger undoes both setters.
        var selected = new DataTrigger(typeof(Border)) { Binding = new Binding("IsSelected"), Value = true };
        selected.Setters.Add(new Setter { Property = Border.StrokeProperty, Value = Color.FromArgb("#007FAA") });
        selected.Setters.Add(new Setter { Property = BackgroundColorProperty, Value = Color.FromArgb("#E5F2F7") });
        Card.Triggers.Add(selected);
    }
}
