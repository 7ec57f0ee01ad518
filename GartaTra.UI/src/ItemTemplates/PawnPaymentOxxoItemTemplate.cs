/*
 * Lays out one pawn payment line from five bindable properties, each bound with source: this, so
 * item values must be set on the template's own properties. The first label joins Operation and
 * Folio through a MultiBinding, and the amount is shown in currency format. A DataTrigger hides
 * the separator when IsLast is true, so the last row of a list ends without one.
 */
namespace GartaTra.UI.ItemTemplates;

/// <summary>
/// One pawn paid through an OXXO reference: operation and folio, description and amount, with a
/// separator below every row but the last.
/// </summary>
public class PawnPaymentOxxoItemTemplate : ContentView
{
    public static readonly BindableProperty AmountProperty =
        BindableProperty.Create(nameof(Amount), typeof(decimal), typeof(PawnPaymentOxxoItemTemplate), 0m);

    /// <summary>
    /// Defaults to 0, so an unset amount still renders as a zero currency value.
    /// </summary>
    public decimal Amount
    {
        get => (decimal)GetValue(AmountProperty);
        set => SetValue(AmountProperty, value);
    }

    public static readonly BindableProperty DescriptionProperty =
        BindableProperty.Create(nameof(Description), typeof(string), typeof(PawnPaymentOxxoItemTemplate));

    public string Description
    {
        get => (string)GetValue(DescriptionProperty);
        set => SetValue(DescriptionProperty, value);
    }

    public static readonly BindableProperty FolioProperty =
        BindableProperty.Create(nameof(Folio), typeof(string), typeof(PawnPaymentOxxoItemTemplate));

    public string Folio
    {
        get => (string)GetValue(FolioProperty);
        set => SetValue(FolioProperty, value);
    }

    public static readonly BindableProperty IsLastProperty =
        BindableProperty.Create(nameof(IsLast), typeof(bool), typeof(PawnPaymentOxxoItemTemplate), false);

    public bool IsLast
    {
        get => (bool)GetValue(IsLastProperty);
        set => SetValue(IsLastProperty, value);
    }

    public static readonly BindableProperty OperationProperty =
        BindableProperty.Create(nameof(Operation), typeof(string), typeof(PawnPaymentOxxoItemTemplate));

    public string Operation
    {
        get => (string)GetValue(OperationProperty);
        set => SetValue(OperationProperty, value);
    }

    public PawnPaymentOxxoItemTemplate()
    {
        var dark = Color.FromArgb("#283238");

        var operation = new Label { FontFamily = "RobotoMedium", FontSize = 14, TextColor = dark };
        // Example: Operation "Pago" and Folio "123" give "Pago boleta #123".
        operation.SetBinding(Label.TextProperty, new MultiBinding
        {
            StringFormat = "{0} boleta #{1}",
            Bindings = { new Binding(nameof(Operation), source: this), new Binding(nameof(Folio), source: this) }
        });

        var description = new Label { FontFamily = "Roboto", FontSize = 12, TextColor = Color.FromArgb("#586065") };
        description.SetBinding(Label.TextProperty, new Binding(nameof(Description), source: this));

        var amount = new Label { FontFamily = "RobotoMedium", FontSize = 14, TextColor = dark, VerticalOptions = LayoutOptions.Center };
        // The C format writes the decimal as money using the current culture's symbol and
        // grouping, for example 1500.5 as 1,500.50 with that culture's currency sign.
        amount.SetBinding(Label.TextProperty, new Binding(nameof(Amount), source: this, stringFormat: "{0:C}"));

        var separator = new BoxView { HeightRequest = 1, Color = Color.FromArgb("#E8EAEB") };
        // When IsLast turns back to false, the trigger's setter is withdrawn and the separator
        // returns to its default visible state.
        var last = new DataTrigger(typeof(BoxView)) { Binding = new Binding(nameof(IsLast), source: this), Value = true };
        last.Setters.Add(new Setter { Property = IsVisibleProperty, Value = false });
        separator.Triggers.Add(last);

        var row = new Grid { ColumnSpacing = 8, ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) } };
        row.Add(new VerticalStackLayout { Spacing = 4, Children = { operation, description } }, 0, 0);
        row.Add(amount, 1, 0);

        // Padding goes only on top, so the row sits 8 below the previous item's separator, and
        // Spacing keeps 8 between the row and its own separator.
        Content = new VerticalStackLayout { Spacing = 8, Padding = new Thickness(0, 8, 0, 0), Children = { row, separator } };
    }
}
