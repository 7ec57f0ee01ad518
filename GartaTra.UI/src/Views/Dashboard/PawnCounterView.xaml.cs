/*
 * A MAUI content view that shows a greeting and active, due and expired pawn counters, with text
 * and styling taken from a bound PawnCountSection. Setting RemoteConfig runs UpdateComponents,
 * which stores the welcome format and passes each sub-section to its child control. Setting
 * Username fills the greeting from that format. The two properties can arrive in either order, so
 * a one-second dispatcher timer started in the constructor retries the greeting until both are
 * present and then stops itself. Greeting and config updates are posted to the main thread.
 */
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Dispatching;
using GartaTra.Domain.Enums.Pawns;
using GartaTra.Domain.Models.Firebase.RemoteConfig.Pages;
using GartaTra.UI.Extensions;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace GartaTra.UI.Views.Dashboard;

public partial class PawnCounterView : ContentView
{
    public static readonly BindableProperty UsernameProperty =
        BindableProperty.Create(nameof(Username), typeof(string), typeof(PawnCounterView));

    public static readonly BindableProperty ActiveCountProperty =
        BindableProperty.Create(nameof(ActiveCount), typeof(int?), typeof(PawnCounterView));

    public static readonly BindableProperty DueCountProperty =
        BindableProperty.Create(nameof(DueCount), typeof(int?), typeof(PawnCounterView));

    public static readonly BindableProperty ExpiredCountProperty =
        BindableProperty.Create(nameof(ExpiredCount), typeof(int?), typeof(PawnCounterView));

    public static readonly BindableProperty PawnsCounterTouchCommandProperty =
        BindableProperty.Create(nameof(PawnsCounterTouchCommand), typeof(ICommand), typeof(PawnCounterView));

    public static readonly BindableProperty RemoteConfigProperty =
        BindableProperty.Create(nameof(RemoteConfig), typeof(PawnCountSection), typeof(PawnCounterView), defaultBindingMode: BindingMode.Default);

    public string? Username
    {
        get => (string)GetValue(UsernameProperty);
        set => SetValue(UsernameProperty, value);
    }

    public int? ActiveCount
    {
        get => (int?)GetValue(ActiveCountProperty);
        set => SetValue(ActiveCountProperty, value);
    }

    public int? DueCount
    {
        get => (int?)GetValue(DueCountProperty);
        set => SetValue(DueCountProperty, value);
    }

    public int? ExpiredCount
    {
        get => (int?)GetValue(ExpiredCountProperty);
        set => SetValue(ExpiredCountProperty, value);
    }

    public ICommand? PawnsCounterTouchCommand
    {
        get => (ICommand?)GetValue(PawnsCounterTouchCommandProperty);
        set => SetValue(PawnsCounterTouchCommandProperty, value);
    }

    public PawnCountSection RemoteConfig
    {
        get => (PawnCountSection)GetValue(RemoteConfigProperty);
        set => SetValue(RemoteConfigProperty, value);
    }

    /// <summary>
    /// Composite format with a {0} slot for the username, copied from the config; for example
    /// "Hello, {0}!" with Username "user1" gives "Hello, user1!". It is empty after a null config
    /// and unset before the first config arrives, and the greeting is only written while it is
    /// non-empty.
    /// </summary>
    private string welcomeMessageFormat;
    private IDispatcherTimer _timer;

    public PawnCounterView()
    {
        InitializeComponent();
        Init();
    }

    protected void Init()
    {
        // Needs Application.Current to exist when the view is constructed, because the timer is
        // created from its dispatcher.
        _timer = Application.Current.Dispatcher.CreateTimer();
        _timer.Interval = TimeSpan.FromSeconds(1);
        // Each tick rereads both values, so the greeting appears within about a second of the
        // later of the two properties being set. The timer stops only after a successful write, so
        // it keeps ticking while either value is missing.
        _timer.Tick += (s, e) => MainThread.BeginInvokeOnMainThread(() =>
        {
            if (!string.IsNullOrEmpty(Username) && !string.IsNullOrEmpty(welcomeMessageFormat))
            {
                welcomeMessage.Text = string.Format(welcomeMessageFormat, Username);
                _timer.Stop();
            }
        });

        if (!_timer.IsRunning)
        {
            _timer.Start();
        }
    }

    protected override void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        // The table is rebuilt on every notification. Only RemoteConfig and Username have actions,
        // so changes to the counts or the touch command do nothing here.
        var propertyActions = new Dictionary<string, Action>
        {
            { nameof(RemoteConfig), UpdateComponents },
            { nameof(Username), () =>
                {
                    if (!string.IsNullOrEmpty(Username) && !string.IsNullOrEmpty(welcomeMessageFormat))
                    {
                        welcomeMessage.Text = string.Format(welcomeMessageFormat, Username);
                    }
                    else
                    {
                        // Clears any stale greeting and restarts the timer, so a format that
                        // arrives after the name still produces the greeting.
                        welcomeMessage.Text = string.Empty;

                        if (!_timer.IsRunning)
                        {
                            _timer.Start();
                        }
                    }
                }
            }
        };

        if (propertyActions.ContainsKey(propertyName))
        {
            // The action is queued and reads the property values when it runs on the main thread,
            // not the values at notification time.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                propertyActions[propertyName].Invoke();
            }
            );
        }
    }

    private void UpdateComponents()
    {
        if (RemoteConfig == null)
        {
            // With no config the format is emptied. Neither the Username action nor the timer will
            // write a greeting until a config is set again.
            welcomeMessageFormat = string.Empty;
            return;
        }

        welcomeMessageFormat = RemoteConfig.WelcomeMessage.Text;
        // The format text is cleared on the shared config object while SetRemoteConfig below runs,
        // so it does not show the raw "{0}" template; it is put back afterwards so the bound
        // PawnCountSection keeps its format for later binds.
        RemoteConfig.WelcomeMessage.Text = null;

        welcomeMessage.SetRemoteConfig(RemoteConfig.WelcomeMessage);
        RemoteConfig.WelcomeMessage.Text = welcomeMessageFormat;
        // The remaining children receive their config sections unchanged, in the same order as
        // their positions on the card.
        informationMessage.SetRemoteConfig(RemoteConfig.InformationMessage);
        activeCounter.SetRemoteConfig(RemoteConfig.ActivePawns.Counter, false);
        activeTitle.SetRemoteConfig(RemoteConfig.ActivePawns.Title);
        activeInformationMessage.SetRemoteConfig(RemoteConfig.ActivePawns.InformationMessage);
        activeGoToPawnsButton.SetRemoteConfig(RemoteConfig.ActivePawns.GoToPawnsButton);
        dueCounter.SetRemoteConfig(RemoteConfig.PawnsDue.Counter, false);
        dueTitle.SetRemoteConfig(RemoteConfig.PawnsDue.Title);
        expiredCounter.SetRemoteConfig(RemoteConfig.ExpiredPawns.Counter, false);
        expiredTitle.SetRemoteConfig(RemoteConfig.ExpiredPawns.Title);
    }
}
