// Stands in for Sharpnado.Tabs.TabHostView: it holds its tabs and selects one by index. Setting
// SelectedIndex marks that tab IsSelected and the others not; a tap on a selectable tab sets
// SelectedIndex, which flows back through a two-way binding. The tabs sit in a stack laid out along
// Orientation; the host draws no tab strip, segment or corner.
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Sharpnado.Tabs;

public enum TabType
{
    Fixed,
    Scrollable
}

public enum OrientationType
{
    Horizontal,
    Vertical
}

[ContentProperty(nameof(Tabs))]
public class TabHostView : ContentView
{
    public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(
        nameof(SelectedIndex), typeof(int), typeof(TabHostView), 0, BindingMode.TwoWay,
        propertyChanged: (bindable, _, _) => ((TabHostView)bindable).UpdateSelection());

    /// <summary>
    /// This is only kept. Sharpnado puts Scrollable tabs in a scroll view so a row wider than the
    /// host can scroll; here the row never scrolls.
    /// </summary>
    public static readonly BindableProperty TabTypeProperty = BindableProperty.Create(
        nameof(TabType), typeof(TabType), typeof(TabHostView), TabType.Fixed);

    public static readonly BindableProperty IsSegmentedProperty = BindableProperty.Create(
        nameof(IsSegmented), typeof(bool), typeof(TabHostView), false);

    public static readonly BindableProperty SegmentedOutlineColorProperty = BindableProperty.Create(
        nameof(SegmentedOutlineColor), typeof(Color), typeof(TabHostView));

    public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(
        nameof(CornerRadius), typeof(float), typeof(TabHostView), 0f);

    public static readonly BindableProperty OrientationProperty = BindableProperty.Create(
        nameof(Orientation), typeof(OrientationType), typeof(TabHostView), OrientationType.Horizontal,
        propertyChanged: (bindable, _, newValue) => ((TabHostView)bindable).strip.Orientation =
            (OrientationType)newValue == OrientationType.Vertical ? StackOrientation.Vertical : StackOrientation.Horizontal);

    /// <summary>
    /// Sharpnado gives Fixed tabs equal shares of the host's width. This stack gives none, so each
    /// tab takes its own size.
    /// </summary>
    readonly StackLayout strip = new() { Orientation = StackOrientation.Horizontal, Spacing = 0 };

    public TabHostView()
    {
        Tabs.CollectionChanged += OnTabsChanged;
        Content = strip;
    }

    public ObservableCollection<TabItem> Tabs { get; } = new();

    public int SelectedIndex
    {
        get => (int)GetValue(SelectedIndexProperty);
        set => SetValue(SelectedIndexProperty, value);
    }

    public TabType TabType
    {
        get => (TabType)GetValue(TabTypeProperty);
        set => SetValue(TabTypeProperty, value);
    }

    public bool IsSegmented
    {
        get => (bool)GetValue(IsSegmentedProperty);
        set => SetValue(IsSegmentedProperty, value);
    }

    public Color SegmentedOutlineColor
    {
        get => (Color)GetValue(SegmentedOutlineColorProperty);
        set => SetValue(SegmentedOutlineColorProperty, value);
    }

    public float CornerRadius
    {
        get => (float)GetValue(CornerRadiusProperty);
        set => SetValue(CornerRadiusProperty, value);
    }

    public OrientationType Orientation
    {
        get => (OrientationType)GetValue(OrientationProperty);
        set => SetValue(OrientationProperty, value);
    }

    void OnTabsChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        foreach (var tab in strip.Children.OfType<TabItem>().Except(Tabs).ToList())
            strip.Remove(tab);
        foreach (var tab in Tabs.Except(strip.Children.OfType<TabItem>()).ToList())
        {
            var tabItem = tab;
            tab.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => Select(tabItem)) });
            strip.Insert(Tabs.IndexOf(tab), tab);
        }
        UpdateSelection();
    }

    void Select(TabItem tab)
    {
        if (tab.IsSelectable)
            SelectedIndex = Tabs.IndexOf(tab);
    }

    void UpdateSelection()
    {
        for (var i = 0; i < Tabs.Count; i++)
            Tabs[i].IsSelected = i == SelectedIndex;
    }
}
