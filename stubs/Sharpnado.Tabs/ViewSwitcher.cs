// Stands in for Sharpnado.Tabs.ViewSwitcher: a grid that shows only the child at SelectedIndex,
// and makes a LazyView or DelayedView create its view the first time it is shown. Animate changes
// nothing: with no screen there is no transition.
namespace Sharpnado.Tabs;

public class ViewSwitcher : Grid
{
    public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(
        nameof(SelectedIndex), typeof(int), typeof(ViewSwitcher), 0, BindingMode.TwoWay,
        propertyChanged: (bindable, _, _) => ((ViewSwitcher)bindable).UpdateShownView());

    public static readonly BindableProperty AnimateProperty = BindableProperty.Create(
        nameof(Animate), typeof(bool), typeof(ViewSwitcher), false);

    public int SelectedIndex
    {
        get => (int)GetValue(SelectedIndexProperty);
        set => SetValue(SelectedIndexProperty, value);
    }

    public bool Animate
    {
        get => (bool)GetValue(AnimateProperty);
        set => SetValue(AnimateProperty, value);
    }

    protected override void OnChildAdded(Element child)
    {
        base.OnChildAdded(child);
        UpdateShownView();
    }

    protected override void OnChildRemoved(Element child, int oldLogicalIndex)
    {
        base.OnChildRemoved(child, oldLogicalIndex);
        UpdateShownView();
    }

    void UpdateShownView()
    {
        for (var i = 0; i < Children.Count; i++)
        {
            if (Children[i] is not View view)
                continue;
            view.IsVisible = i == SelectedIndex;
            if (view.IsVisible && view is ALazyView lazyView)
                lazyView.LoadView();
        }
    }
}
