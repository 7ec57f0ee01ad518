// Stands in for SkiaSharp.Extended.UI.Controls.SKLottieView: a view that plays a Lottie animation
// from Source. It keeps the file, whether it plays and how often it repeats; with no screen it
// draws nothing.
namespace SkiaSharp.Extended.UI.Controls;

public class SKLottieView : View
{
    public static readonly BindableProperty SourceProperty = BindableProperty.Create(
        nameof(Source), typeof(string), typeof(SKLottieView));

    public static readonly BindableProperty IsAnimationEnabledProperty = BindableProperty.Create(
        nameof(IsAnimationEnabled), typeof(bool), typeof(SKLottieView));

    public static readonly BindableProperty RepeatCountProperty = BindableProperty.Create(
        nameof(RepeatCount), typeof(int), typeof(SKLottieView));

    public string Source
    {
        get => (string)GetValue(SourceProperty);
        set => SetValue(SourceProperty, value);
    }

    public bool IsAnimationEnabled
    {
        get => (bool)GetValue(IsAnimationEnabledProperty);
        set => SetValue(IsAnimationEnabledProperty, value);
    }

    public int RepeatCount
    {
        get => (int)GetValue(RepeatCountProperty);
        set => SetValue(RepeatCountProperty, value);
    }
}
