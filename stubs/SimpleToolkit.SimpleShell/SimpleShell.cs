// Stands in for SimpleToolkit.SimpleShell.SimpleShell: a Shell whose items, routes and navigation
// are Shell's own. Where the real one has a platform handler that shows the current page, this one
// gets a headless handler (SimpleShellHandler) once it is in a window, only so that Shell finds the
// app's services and creates pages through them; then it creates the current ShellContent's page,
// so CurrentPage is set and Shell raises Navigated. It keeps CurrentShellSection and
// CurrentShellContent, and each item's ShellGroupContainer, the view that would frame its pages.
using Microsoft.Maui.Platform;

namespace SimpleToolkit.SimpleShell;

public class SimpleShell : Shell
{
    public static readonly BindableProperty ShellGroupContainerProperty = BindableProperty.CreateAttached(
        "ShellGroupContainer", typeof(View), typeof(SimpleShell), null);

    static readonly BindablePropertyKey CurrentShellSectionPropertyKey = BindableProperty.CreateReadOnly(
        nameof(CurrentShellSection), typeof(ShellSection), typeof(SimpleShell), null);

    public static readonly BindableProperty CurrentShellSectionProperty = CurrentShellSectionPropertyKey.BindableProperty;

    static readonly BindablePropertyKey CurrentShellContentPropertyKey = BindableProperty.CreateReadOnly(
        nameof(CurrentShellContent), typeof(ShellContent), typeof(SimpleShell), null);

    public static readonly BindableProperty CurrentShellContentProperty = CurrentShellContentPropertyKey.BindableProperty;

    /// <summary>The app's services, kept by UseSimpleShell when the app is built.</summary>
    internal static IServiceProvider Services { get; set; }

    public static new SimpleShell Current => Shell.Current as SimpleShell;

    public ShellSection CurrentShellSection => (ShellSection)GetValue(CurrentShellSectionProperty);

    public ShellContent CurrentShellContent => (ShellContent)GetValue(CurrentShellContentProperty);

    public static View GetShellGroupContainer(BindableObject item) => (View)item.GetValue(ShellGroupContainerProperty);

    public static void SetShellGroupContainer(BindableObject item, View value) => item.SetValue(ShellGroupContainerProperty, value);

    protected override void OnPropertyChanged(string propertyName = null)
    {
        // Runs before base, which tells Shell's navigation manager; it waits for a window and a
        // current page before it raises Navigated.
        if (propertyName == nameof(Window) && Window is not null && Handler is null && Services is not null)
            this.ToHandler(new MauiContext(Services));
        if (propertyName == nameof(CurrentState) || propertyName == nameof(Window))
            UpdateCurrent();
        base.OnPropertyChanged(propertyName);
    }

    void UpdateCurrent()
    {
        var section = CurrentItem?.CurrentItem;
        SetValue(CurrentShellSectionPropertyKey, section);
        SetValue(CurrentShellContentPropertyKey, section?.CurrentItem);
        if (Handler is not null)
            (section?.CurrentItem as IShellContentController)?.GetOrCreateContent();
    }
}
