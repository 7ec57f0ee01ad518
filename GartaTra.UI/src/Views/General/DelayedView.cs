namespace GartaTra.UI.Views.General;

/// <summary>
/// Placeholder that builds a view of ViewType once the current work on the UI thread is done, so a
/// page appears before its heavy content is built. The view inherits this placeholder's
/// BindingContext.
/// </summary>
public class DelayedView : ContentView
{
    public static readonly BindableProperty ViewTypeProperty =
        BindableProperty.Create(nameof(ViewType), typeof(Type), typeof(DelayedView),
            propertyChanged: (b, o, n) => ((DelayedView)b).ScheduleLoad());

    public Type ViewType
    {
        get => (Type)GetValue(ViewTypeProperty);
        set => SetValue(ViewTypeProperty, value);
    }

    private void ScheduleLoad()
    {
        if (Dispatcher is null || !Dispatcher.Dispatch(Load))
            Load();
    }

    /// <summary>
    /// A later ViewType replaces the view built before.
    /// </summary>
    private void Load()
    {
        if (ViewType is not null && Content?.GetType() != ViewType)
            Content = (View)Activator.CreateInstance(ViewType);
    }
}
