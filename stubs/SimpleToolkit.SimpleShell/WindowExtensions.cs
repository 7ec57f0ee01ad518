// Stands in for SimpleToolkit's Window.SubscribeToSafeAreaChanges. The app calls it with only
// SimpleToolkit.SimpleShell imported, so it lives here. With no screen there are no system bars:
// the safe area is empty and never changes, so the callback is told that once.
namespace SimpleToolkit.SimpleShell;

public static class WindowExtensions
{
    public static void SubscribeToSafeAreaChanges(this Window window, Action<Thickness> safeAreaChanged) =>
        safeAreaChanged(new Thickness());
}
