using GartaTra.Domain.Enums.Storage;
using GartaTra.Domain.Interfaces.DependencyServices.Firebase;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.QuasaNex.Views.Account.Modals;
using Microsoft.Extensions.DependencyInjection;
using Mopups.Services;

namespace GartaTra.QuasaNex.Services;

/// <summary>
/// Ends the signed-in session once the user has been idle for SessionTimeout: the session's data,
/// cart and amounts chosen to pay are cleared, the app returns to sign-in and
/// SessionTimeoutAlertModal says why. Every navigation counts as activity; idleness is checked every
/// CheckInterval from the first one.
/// </summary>
public class UserSessionMonitorService : IUserSessionMonitorService
{
    private static readonly TimeSpan CheckInterval = TimeSpan.FromSeconds(15);

    public static TimeSpan SessionTimeout { get; set; } = TimeSpan.FromMinutes(5);

    private readonly Timer _timer;
    private readonly Application _app = Application.Current;
    private DateTime _lastActivity = DateTime.UtcNow;
    private bool _watchesShell;

    public UserSessionMonitorService() => _timer = new Timer(_ => _ = CheckIdle(), null, CheckInterval, CheckInterval);

    public void RegisterActivity()
    {
        _lastActivity = DateTime.UtcNow;

        // Tab changes and back moves don't pass through NavigationService.
        if (!_watchesShell && Shell.Current is Shell shell)
        {
            _watchesShell = true;
            shell.Navigated += (_, _) => _lastActivity = DateTime.UtcNow;
        }
    }

    private async Task CheckIdle()
    {
        // A monitor watches the app it was made in; once another app runs in the process (the
        // tests start one per phone), it stops.
        if (Application.Current != _app)
        {
            _timer.Dispose();
            return;
        }

        if (DateTime.UtcNow - _lastActivity < SessionTimeout)
            return;

        try
        {
            var services = Application.Current?.Handler?.MauiContext?.Services;
            var userSession = services?.GetService<IUserSessionUseCases>();
            if (userSession is null)
                return;

            // Without a signed-in customer there is no session to end.
            var (signedIn, idClient) = await userSession.GetIdClient();
            if (!signedIn || string.IsNullOrEmpty(idClient))
                return;

            _lastActivity = DateTime.UtcNow;
            await EndSession(userSession, services.GetRequiredService<ICheckoutService>());
        }
        catch (Exception exception)
        {
            DependencyService.Get<IFirebaseCrashReporting>()?.Report(exception);
        }
    }

    private static async Task EndSession(IUserSessionUseCases userSession, ICheckoutService checkoutService)
    {
        // The remembered e-mail stays for the next sign-in.
        foreach (var key in SecureStorageKeysManager.CompleteUserInfo.Append(SecureStorageKeys.SessionCognito))
            SecureStorage.Remove(key.ToString());

        userSession.CleanStartLoadSession();
        userSession.CleanLoadedPawns();
        DependencyService.Get<IShoppingCar>()?.CleanCart();
        checkoutService.CleanCheckout();

        await Application.Current.Dispatcher.DispatchAsync(async () =>
        {
            await Shell.Current.GoToAsync("///Login");
            await MopupService.Instance.PushAsync(new SessionTimeoutAlertModal());
        });
    }
}
