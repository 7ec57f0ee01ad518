// Stands in for Sharpnado.Tabs.TabItem and BadgeView: the base of a tab in a TabHostView, which
// marks it IsSelected; a tab that is not IsSelectable can't be chosen.
namespace Sharpnado.Tabs;

public abstract class TabItem : ContentView
{
    public static readonly BindableProperty SelectedTabColorProperty = BindableProperty.Create(
        nameof(SelectedTabColor), typeof(Color), typeof(TabItem));

    public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(
        nameof(IsSelected), typeof(bool), typeof(TabItem), false);

    public static readonly BindableProperty IsSelectableProperty = BindableProperty.Create(
        nameof(IsSelectable), typeof(bool), typeof(TabItem), true);

    public Color SelectedTabColor
    {
        get => (Color)GetValue(SelectedTabColorProperty);
        set => SetValue(SelectedTabColorProperty, value);
    }

    public bool IsSelected
    {
        get => (bool)GetValue(IsSelectedProperty);
        set => SetValue(IsSelectedProperty, value);
    }

    public bool IsSelectable
    {
        get => (bool)GetValue(IsSelectableProperty);
        set => SetValue(IsSelectableProperty, value);
    }

    protected virtual void OnBadgeChanged(BadgeView oldBadge)
    {
    }
}

public class BadgeView : ContentView
{
}
