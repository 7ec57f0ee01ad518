// Stands in for Mopups.Pages.PopupPage: a content page shown over the current page by MopupService.
using Mopups.Interfaces;

namespace Mopups.Pages;

public class PopupPage : ContentPage
{
    public static readonly BindableProperty AnimationProperty = BindableProperty.Create(
        nameof(Animation), typeof(IPopupAnimation), typeof(PopupPage));

    /// <summary>
    /// Nothing here acts on this value: no background tap closes the page, unlike Mopups, where it
    /// does when this is true.
    /// </summary>
    public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty = BindableProperty.Create(
        nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);

    public IPopupAnimation Animation
    {
        get => (IPopupAnimation)GetValue(AnimationProperty);
        set => SetValue(AnimationProperty, value);
    }

    public bool CloseWhenBackgroundIsClicked
    {
        get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty);
        set => SetValue(CloseWhenBackgroundIsClickedProperty, value);
    }
}
