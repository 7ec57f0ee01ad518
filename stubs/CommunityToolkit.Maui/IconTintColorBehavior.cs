// Stands in for CommunityToolkit.Maui.Behaviors.IconTintColorBehavior: it keeps the tint colour of
// the image it is attached to; with no screen there are no pixels to tint.
namespace CommunityToolkit.Maui.Behaviors;

public class IconTintColorBehavior : Behavior<Image>
{
    public static readonly BindableProperty TintColorProperty = BindableProperty.Create(
        nameof(TintColor), typeof(Color), typeof(IconTintColorBehavior));

    public Color TintColor
    {
        get => (Color)GetValue(TintColorProperty);
        set => SetValue(TintColorProperty, value);
    }
}
