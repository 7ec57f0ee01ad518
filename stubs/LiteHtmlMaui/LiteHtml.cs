// Stands in for LiteHtmlMaui.Controls.LiteHtml: a view that renders Html in a font, size and colour.
// It is a Label whose text is the HTML (TextType Html), so it keeps them all; with no screen it
// draws nothing.
namespace LiteHtmlMaui.Controls;

public class LiteHtml : Label
{
    public static readonly BindableProperty HtmlProperty = BindableProperty.Create(
        nameof(Html), typeof(string), typeof(LiteHtml),
        propertyChanged: (bindable, _, newValue) => ((LiteHtml)bindable).Text = (string)newValue);

    public LiteHtml() => TextType = TextType.Html;

    public string Html
    {
        get => (string)GetValue(HtmlProperty);
        set => SetValue(HtmlProperty, value);
    }
}
