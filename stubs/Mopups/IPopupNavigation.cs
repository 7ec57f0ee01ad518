// Stands in for Mopups.Interfaces.IPopupNavigation and IPopupAnimation: the popup stack's contract
// and the type of PopupPage.Animation.
using Mopups.Pages;

namespace Mopups.Interfaces;

public interface IPopupNavigation
{
    IReadOnlyList<PopupPage> PopupStack { get; }

    Task PushAsync(PopupPage page, bool animate = true);

    Task PopAsync(bool animate = true);

    Task RemovePageAsync(PopupPage page, bool animate = true);
}

public interface IPopupAnimation
{
}
