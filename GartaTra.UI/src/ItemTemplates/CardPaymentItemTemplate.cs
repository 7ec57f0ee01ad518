/*
 * Displays a saved card as a bordered row whose labels and image bind to the item in
 * BindingContext, with a trash icon in the first column. The icon's visibility follows IsDelete. A
 * tap on it passes the whole BindingContext to DeleteCommand, but only after CanExecute accepts
 * it.
 */
using GartaTra.UI.AppConstants;
using Microsoft.Maui.Controls.Shapes;
using System.Windows.Input;

namespace GartaTra.UI.ItemTemplates;

/// <summary>
/// Saved card row bound to its card (Digits, Alias, CardImage). In delete mode a trash icon shows,
/// and tapping it runs DeleteCommand with the card.
/// </summary>
public class CardPaymentItemTemplate : ContentView
{
    public static readonly BindableProperty DeleteCommandProperty =
        BindableProperty.Create(nameof(DeleteCommand), typeof(ICommand), typeof(CardPaymentItemTemplate));

    public ICommand DeleteCommand
    {
        get => (ICommand)GetValue(DeleteCommandProperty);
        set => SetValue(DeleteCommandProperty, value);
    }

    public static readonly BindableProperty IsDeleteProperty =
        BindableProperty.Create(nameof(IsDelete), typeof(bool), typeof(CardPaymentItemTemplate), false);

    public bool IsDelete
    {
        get => (bool)GetValue(IsDeleteProperty);
        set => SetValue(IsDeleteProperty, value);
    }

    /// <summary>
    /// Protected, so derived templates can reach the outer border; it is assigned only in the
    /// constructor.
    /// </summary>
    protected readonly Border Card;

    public CardPaymentItemTemplate()
    {
        Padding = new Thickness(16, 4);

        var delete = new Label
        {
            FontFamily = "EltenorIconsFont",
            FontSize = 24,
            Text = IconFontCodesConstants.TrashOutline,
            TextColor = Color.FromArgb("#A82A3B"),
            VerticalOptions = LayoutOptions.Center
        };
        // This binding uses source: this, while Digits, Alias and CardImage below have no source
        // and resolve against the BindingContext item.
        delete.SetBinding(IsVisibleProperty, new Binding(nameof(IsDelete), source: this));
        delete.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() =>
        {
            // BindingContext is read at tap time, so the current item is passed; a null command or
            // a false CanExecute does nothing.
            if (DeleteCommand?.CanExecute(BindingContext) == true)
                DeleteCommand.Execute(BindingContext);
        }) });

        var number = new Label { FontFamily = "RobotoBold", FontSize = 16, TextColor = Color.FromArgb("#283238") };
        // Example: Digits "1234" is placed at {0}, giving "Tarjeta. No 1234".
        number.SetBinding(Label.TextProperty, new Binding("Digits", stringFormat: "Tarjeta. No {0}"));

        var alias = new Label { FontFamily = "Roboto", FontSize = 12, TextColor = Color.FromArgb("#989898") };
        alias.SetBinding(Label.TextProperty, new Binding("Alias"));

        // A fixed 70 by 45 box with AspectFit keeps the whole card image visible without cropping.
        var image = new Microsoft.Maui.Controls.Image { HeightRequest = 45, WidthRequest = 70, Aspect = Aspect.AspectFit };
        image.SetBinding(Microsoft.Maui.Controls.Image.SourceProperty, new Binding("CardImage"));

        var grid = new Grid
        {
            ColumnSpacing = 8,
            ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) }
        };
        grid.Add(delete, 0, 0);
        grid.Add(new VerticalStackLayout { VerticalOptions = LayoutOptions.Center, Children = { number, alias } }, 1, 0);
        grid.Add(image, 2, 0);

        Card = new Border
        {
            Padding = 16,
            StrokeThickness = 2,
            Stroke = Color.FromArgb("#F3F3F3"),
            BackgroundColor = Colors.White,
            StrokeShape = new RoundRectangle { CornerRadius = 8 },
            Content = grid
        };
        Content = Card;
    }
}
