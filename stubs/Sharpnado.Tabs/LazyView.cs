// Stands in for Sharpnado.Tabs.ALazyView, LazyView<TView> and DelayedView<TView>: placeholders in a
// ViewSwitcher that create their TView the first time they are shown, so a tab's view and its
// bindings are built only when the tab is chosen. The created view takes the placeholder's
// BindingContext. With no screen DelayedView waits for nothing and shows no activity indicator;
// it keeps AccentColor and UseActivityIndicator.
namespace Sharpnado.Tabs;

public abstract class ALazyView : ContentView
{
    public abstract void LoadView();
}

public class LazyView<TView> : ALazyView
    where TView : View, new()
{
    public override void LoadView() => Content ??= new TView();
}

public class DelayedView<TView> : LazyView<TView>
    where TView : View, new()
{
    public static readonly BindableProperty AccentColorProperty = BindableProperty.Create(
        nameof(AccentColor), typeof(Color), typeof(DelayedView<TView>));

    public static readonly BindableProperty UseActivityIndicatorProperty = BindableProperty.Create(
        nameof(UseActivityIndicator), typeof(bool), typeof(DelayedView<TView>), false);

    public Color AccentColor
    {
        get => (Color)GetValue(AccentColorProperty);
        set => SetValue(AccentColorProperty, value);
    }

    public bool UseActivityIndicator
    {
        get => (bool)GetValue(UseActivityIndicatorProperty);
        set => SetValue(UseActivityIndicatorProperty, value);
    }
}
