/*
 * Shows a promotion as a rounded white card with a 160-high picture, a title and an HTML
 * description, all bound to this view's own properties. A tap on the card runs SelectedCommand
 * with SelectedCommandParameter when CanExecute allows. The view's outer padding lies outside the
 * card, so taps there start nothing.
 */
using Microsoft.Maui.Controls.Shapes;
using System.Windows.Input;

namespace GartaTra.UI.ItemTemplates;

/// <summary>
/// Promotion card: picture, title and description; a tap runs SelectedCommand with
/// SelectedCommandParameter.
/// </summary>
public class PromotionItemTemplate : ContentView
{
    public static readonly BindableProperty TitleProperty =
        BindableProperty.Create(nameof(Title), typeof(string), typeof(PromotionItemTemplate));

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public static readonly BindableProperty DescriptionProperty =
        BindableProperty.Create(nameof(Description), typeof(string), typeof(PromotionItemTemplate));

    public string Description
    {
        get => (string)GetValue(DescriptionProperty);
        set => SetValue(DescriptionProperty, value);
    }

    public static readonly BindableProperty ImageProperty =
        BindableProperty.Create(nameof(Image), typeof(ImageSource), typeof(PromotionItemTemplate));

    /// <summary>
    /// Because this property is named Image, the MAUI Image control is written with its full
    /// namespace below.
    /// </summary>
    public ImageSource Image
    {
        get => (ImageSource)GetValue(ImageProperty);
        set => SetValue(ImageProperty, value);
    }

    public static readonly BindableProperty SelectedCommandProperty =
        BindableProperty.Create(nameof(SelectedCommand), typeof(ICommand), typeof(PromotionItemTemplate));

    public ICommand SelectedCommand
    {
        get => (ICommand)GetValue(SelectedCommandProperty);
        set => SetValue(SelectedCommandProperty, value);
    }

    public static readonly BindableProperty SelectedCommandParameterProperty =
        BindableProperty.Create(nameof(SelectedCommandParameter), typeof(object), typeof(PromotionItemTemplate));

    public object SelectedCommandParameter
    {
        get => GetValue(SelectedCommandParameterProperty);
        set => SetValue(SelectedCommandParameterProperty, value);
    }

    public PromotionItemTemplate()
    {
        Padding = new Thickness(16, 8);

        // AspectFill at a fixed height of 160 crops the picture as needed to cover the card's full
        // width.
        var image = new Microsoft.Maui.Controls.Image { Aspect = Aspect.AspectFill, HeightRequest = 160 };
        image.SetBinding(Microsoft.Maui.Controls.Image.SourceProperty, new Binding(nameof(Image), source: this));

        var title = new Label { FontFamily = "RobotoMedium", FontSize = 16, TextColor = Color.FromArgb("#283238") };
        title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));

        // The description is parsed as HTML, so formatting tags in it are applied rather than
        // shown as text.
        var description = new Label { FontFamily = "Roboto", FontSize = 14, TextColor = Color.FromArgb("#586065"), TextType = TextType.Html };
        description.SetBinding(Label.TextProperty, new Binding(nameof(Description), source: this));

        // StrokeThickness 0 draws no outline; the card is set apart from the page only by its
        // white background and rounded shape.
        var card = new Border
        {
            StrokeThickness = 0,
            BackgroundColor = Colors.White,
            StrokeShape = new RoundRectangle { CornerRadius = 8 },
            Content = new VerticalStackLayout
            {
                Children = { image, new VerticalStackLayout { Padding = 16, Spacing = 8, Children = { title, description } } }
            }
        };
        card.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() =>
        {
            // Both the command and its parameter are read at tap time; a null command or a false
            // CanExecute makes the tap do nothing.
            if (SelectedCommand?.CanExecute(SelectedCommandParameter) == true)
                SelectedCommand.Execute(SelectedCommandParameter);
        }) });
        Content = card;
    }
}
