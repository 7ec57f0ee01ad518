/*
 * Base for Mopups pages: it sets a shared backdrop colour and gives subclasses overridable setup
 * hooks, plus a helper that fetches remote settings keyed by type name.
 */
using GartaTra.Domain.Interfaces.DependencyServices.Firebase;
using Mopups.Pages;

namespace GartaTra.UI.Popups;

public class BasePopup : PopupPage
{
    public bool EnableBackPressButton { get; set; }

    public BasePopup()
    {
        BackgroundColor = Color.FromArgb("#B3000000");
    }

    public virtual void Initialization() { }

    protected virtual Task SettingFirebaseRemoteConfig()
    {
        return Task.CompletedTask;
    }

    protected static Task<T> GetSettingsRemoteConfig<T>()
    {
        var fireBaseRemoteConfig = DependencyService.Get<IFirebaseRemoteConfig>();
        // The remote key is the type's simple name, so settings class Foo is read from key "Foo".
        return fireBaseRemoteConfig.FetchActivateAndGetAsync<T>(typeof(T).Name);
    }

    /// <summary>
    /// Returning true consumes the back press, so the back button only reaches the default handling
    /// when EnableBackPressButton is true.
    /// </summary>
    protected override bool OnBackButtonPressed() => !EnableBackPressButton;
}
