// Stands in for Mopups.Services.MopupService: a real popup stack. A pushed page becomes a logical
// child of the app's first window, so it finds its window, resources and services, and it gets
// its Appearing; a popped or removed page gets its Disappearing and leaves the window. Nothing is
// animated, so `animate` changes nothing. The app's LoadingService reuses one popup for every
// Show and removes it only while it is on the stack, so pushing a page already open leaves it open.
using Mopups.Interfaces;
using Mopups.Pages;

namespace Mopups.Services;

public class MopupService : IPopupNavigation
{
    public static IPopupNavigation Instance { get; } = new MopupService();

    readonly List<PopupPage> stack = new();

    public IReadOnlyList<PopupPage> PopupStack => stack.AsReadOnly();

    public Task PushAsync(PopupPage page, bool animate = true)
    {
        ArgumentNullException.ThrowIfNull(page);
        if (stack.Contains(page))
            return Task.CompletedTask;
        stack.Add(page);
        Application.Current?.Windows.FirstOrDefault()?.AddLogicalChild(page);
        page.SendAppearing();
        return Task.CompletedTask;
    }

    public Task PopAsync(bool animate = true)
    {
        if (stack.Count == 0)
            throw new InvalidOperationException("There is no popup to pop.");
        return RemovePageAsync(stack[^1], animate);
    }

    public Task RemovePageAsync(PopupPage page, bool animate = true)
    {
        if (!stack.Remove(page))
            throw new InvalidOperationException("The page is not in the popup stack.");
        page.SendDisappearing();
        (page.Parent as Window)?.RemoveLogicalChild(page);
        return Task.CompletedTask;
    }
}
