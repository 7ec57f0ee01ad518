// Stands in for the phone that runs the app: starts it as a phone does (MauiProgram.CreateMauiApp,
// the App's window, its start), shows the screen as text (Screen.cs) and acts on it as a finger
// would. The console program and the tests both drive the app through this class.
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls.Internals;

namespace GartaTra.Host;

public sealed partial class AppHost : IDisposable
{
    static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds(300);
    static readonly TimeSpan MaxSettle = TimeSpan.FromSeconds(10);
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    readonly MainLoop _loop = new();
    readonly TextWriter _output;
    readonly List<Alert> _alerts = new();
    Window _window;

    /// <summary>The running app's services, as MauiProgram built them.</summary>
    public MauiApp App { get; private set; }

    /// <summary>What the app threw on its main thread and did not catch.</summary>
    public List<Exception> Errors { get; } = new();

    AppHost(TextWriter output)
    {
        _output = output;
        _loop.Error = e =>
        {
            lock (Errors)
                Errors.Add(e);
            Print("[host] error: " + e);
        };
    }

    /// <summary>Starts the app whose MauiProgram is in GartaTra.QuasaNex, as a phone does.</summary>
    public static AppHost Start(string dataFolder, TextWriter output = null)
    {
        var program = System.Type.GetType("GartaTra.QuasaNex.MauiProgram, GartaTra.QuasaNex")
            ?? throw new HostException("GartaTra.QuasaNex.MauiProgram is not in the app's build yet (GartaTra.QuasaNex's \"not compiling yet\" list).");
        return Start(dataFolder, program.GetMethod("CreateMauiApp").CreateDelegate<Func<MauiApp>>(), output);
    }

    /// <summary>
    /// Installs the phone's services (data kept in dataFolder), builds the app with createApp on
    /// the main loop, creates the App's window and runs its start.
    /// </summary>
    public static AppHost Start(string dataFolder, Func<MauiApp> createApp, TextWriter output = null)
    {
        var host = new AppHost(output ?? Console.Out);
        host._loop.Invoke(() =>
        {
            host.Boot(dataFolder, createApp);
            return true;
        });
        host._loop.Settle(Quiet, MaxSettle);
        return host;
    }

    void Boot(string dataFolder, Func<MauiApp> createApp)
    {
        // A new app process: no service the last app put in DependencyService's registry remains.
        foreach (var field in typeof(DependencyService).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
            if (field.GetValue(null) is System.Collections.IDictionary registry)
                registry.Clear();
        Phone.Install(dataFolder, createApp.Method.Module.Assembly, _output);
        // The phone asks its user for a permission in its own dialog, shown as an alert.
        GartaTra.QuasaNex.Helpers.PermissionsHelper.StorageWrite = new StorageWritePhone(dataFolder,
            (question, answers) => ShowActionSheet(null, new(question, null, null, answers)));
        DispatcherProvider.SetCurrent(_loop);
        typeof(MainThread).GetMethod("SetCustomImplementation", Any)
            .Invoke(null, [new Func<bool>(() => _loop.IsLoopThread), new Action<Action>(_loop.Post)]);

        // A phone starts the app in a fresh process: no DependencyService instance of an earlier start stays.
        var dependencies = typeof(DependencyService);
        ((System.Collections.IDictionary)dependencies.GetField("DependencyImplementations", Any).GetValue(null)).Clear();
        ((System.Collections.IList)dependencies.GetField("DependencyTypes", Any).GetValue(null)).Clear();
        dependencies.GetField("s_initialized", Any).SetValue(null, false);
        App = createApp();
        // The platform's start (Android's MainActivity) readies the device's push registration.
        DependencyService.Get<GartaTra.QuasaNex.Implementations.Notifications.NotificationRegistrationService>()?.RegisterDevice();
        var context = new MauiContext(new PhoneServices(App.Services, new()
        {
            ["Microsoft.Maui.Controls.DisplayAlert"] = new Func<Page, AlertArguments, Task<bool>>(ShowAlert),
            ["Microsoft.Maui.Controls.DisplayActionSheet"] = new Func<Page, ActionSheetArguments, Task<string>>(ShowActionSheet),
        }));
        var app = (Application)App.Services.GetRequiredService<IApplication>();
        IPlatformApplication.Current = new PhoneApplication(App.Services, app);
        app.Handler = new PhoneHandler(context);
        _window = (Window)((IApplication)app).CreateWindow(new ActivationState(context));
        _window.Handler = new PhoneHandler(context);
        // The platform builds a view for the window's page and for each view shown: views that wait for
        // their handler (to reach the app's services through the main page's) get one.
        _window.Page.Handler ??= new PhoneHandler(context);
        _window.DescendantAdded += (_, e) =>
        {
            if (e.Element is Page page)
                Show(page);
            else if (e.Element is WebView { Handler: null } web)
                web.Handler = new WebViewPhone(context, _loop.Post, Print);
            else if (e.Element is GartaTra.UI.CaptureView.CaptureViewEltenor { Handler: null } capture)
                capture.Handler = new CaptureViewPhone(context, dataFolder, Print);
            else if (e.Element is View { Handler: null } view)
                view.Handler = new PhoneHandler(context);
            // A popup gets its handler when pushed: the platform builds its view then.
            if (e.Element is Page { Handler: null } popup && popup.Parent == _window && popup != _window.Page)
                popup.Handler = new PhoneHandler(context);
        };
        Show(_window.Page);
        ((IWindow)_window).Created();
        ((IWindow)_window).Activated();
        // The platform draws a shell's current content (creating its page) on each navigation.
        if (_window.Page is Shell shell)
            shell.Navigated += (_, _) => Top(shell);
        Top(_window.Page);
    }

    /// <summary>
    /// A page shows alerts only once the platform has taken it up; the window's alert manager
    /// hands them to ShowAlert and ShowActionSheet.
    /// </summary>
    void Show(Page page)
    {
        if (page is null)
            return;
        var manager = typeof(Window).GetProperty("AlertManager", Any).GetValue(_window);
        if (manager.GetType().GetProperty("Subscription", Any).GetValue(manager) is null)
            manager.GetType().GetMethod("Subscribe", Any).Invoke(manager, null);
        if (page.IsPlatformEnabled)
            return;
        typeof(VisualElement).GetProperty(nameof(page.IsPlatformEnabled), Any).SetValue(page, true);
        typeof(Page).GetMethod("FlushPendingActions", Any).Invoke(page, [page, EventArgs.Empty]);
    }

    sealed record Alert(string Title, string Message, List<string> Buttons, Action<string> Choose);

    Task<bool> ShowAlert(Page page, AlertArguments alert)
    {
        var chosen = new TaskCompletionSource<bool>();
        _alerts.Add(new(alert.Title, alert.Message, new[] { alert.Accept, alert.Cancel }.Where(b => b != null).ToList(),
            button => chosen.SetResult(alert.Accept != null && button == alert.Accept)));
        return chosen.Task;
    }

    Task<string> ShowActionSheet(Page page, ActionSheetArguments sheet)
    {
        var chosen = new TaskCompletionSource<string>();
        var buttons = new[] { sheet.Destruction }.Concat(sheet.Buttons ?? []).Append(sheet.Cancel).Where(b => b != null);
        _alerts.Add(new(sheet.Title, null, buttons.ToList(), chosen.SetResult));
        return chosen.Task;
    }

    void Print(string line)
    {
        lock (_output)
            _output.WriteLine(line);
    }

    /// <summary>The current page, any open popup and alert, as text.</summary>
    public string Screen() => _loop.Invoke(Render);

    /// <summary>Types text into the entry or editor named so (or inside the control named so).</summary>
    public void Type(string name, string text) => Act(() => TypeInto(Find(name).Element, text));

    /// <summary>Taps what is named so or shows that text: a button, a tappable view, a list item or an alert's button.</summary>
    public void Tap(string nameOrText) => Act(() => TapOn(nameOrText));

    /// <summary>Picks an item of the picker or list named so.</summary>
    public void Pick(string name, string item) => Act(() => PickIn(Find(name), item));

    /// <summary>Navigates the shell to a route, as Shell.Current.GoToAsync does.</summary>
    public void Go(string route) => Act(async () => await Shell.Current.GoToAsync(route));

    /// <summary>The phone's back button.</summary>
    public void Back() => Act(GoBack);

    /// <summary>The user opens the app again from the background.</summary>
    public void Resume() => Act(() =>
    {
        ((IWindow)_window).Resumed();
        ((IWindow)_window).Activated();
    });

    /// <summary>Waits, at most timeout, until the screen shows text; returns the screen.</summary>
    public string WaitFor(string text, TimeSpan? timeout = null)
    {
        var end = DateTime.UtcNow + (timeout ?? TimeSpan.FromSeconds(10));
        while (true)
        {
            var screen = Screen();
            if (screen.Contains(text, StringComparison.OrdinalIgnoreCase))
                return screen;
            if (DateTime.UtcNow > end)
                throw new TimeoutException($"'{text}' did not show; the screen is:\n{screen}");
            Thread.Sleep(100);
        }
    }

    void Act(Action action) => Act(() =>
    {
        action();
        return Task.CompletedTask;
    });

    void Act(Func<Task> action)
    {
        _loop.Invoke(async () =>
        {
            await action();
            return true;
        }, MaxSettle);
        _loop.Settle(Quiet, MaxSettle);
    }

    /// <summary>Reads commands until quit or the end of input, showing the screen after each.</summary>
    public void Run(TextReader input)
    {
        Print(Screen());
        while (input.ReadLine() is string line)
        {
            var (command, first, rest) = Split(line);
            try
            {
                switch (command)
                {
                    case "": continue;
                    case "show": break;
                    case "type": Type(first, rest); break;
                    case "tap": Tap(string.Join(' ', new[] { first, rest }.Where(s => s != "")).Trim()); break;
                    case "pick": Pick(first, rest); break;
                    case "go": Go(first); break;
                    case "back": Back(); break;
                    case "resume": Resume(); break;
                    case "quit": return;
                    default: throw new HostException("commands: show, type NAME TEXT, tap NAME-or-TEXT, pick NAME ITEM, go ROUTE, back, resume, quit");
                }
            }
            catch (HostException e)
            {
                Print("[host] " + e.Message);
            }
            catch (Exception e)
            {
                Print($"[host] {e.GetType().Name}: {e.Message}");
            }
            Print(Screen());
        }
    }

    /// <summary>A command's word, its first argument ("quoted" where it holds spaces) and the rest.</summary>
    static (string, string, string) Split(string line)
    {
        line = line.Trim();
        var space = line.IndexOf(' ');
        var command = space < 0 ? line : line[..space];
        var args = space < 0 ? "" : line[(space + 1)..].TrimStart();
        if (args.StartsWith('"') && args.IndexOf('"', 1) is var close and > 0)
            return (command, args[1..close], args[(close + 1)..].Trim());
        space = args.IndexOf(' ');
        return space < 0 ? (command, args, "") : (command, args[..space], args[(space + 1)..].Trim());
    }

    /// <summary>The app ends, and with it the popups it left open (Mopups keeps them process-wide).</summary>
    public void Dispose()
    {
        if (PopupNavigation(out var navigation) is System.Type type)
            _loop.Invoke(() => Popups().Select(popup => type.GetMethod("RemovePageAsync").Invoke(navigation, [popup, false])).ToList());
        // DependencyService keeps its instances process-wide as well: the next app builds its own.
        foreach (var data in ((System.Collections.IDictionary)typeof(DependencyService).GetField("DependencyImplementations", Any).GetValue(null)).Values.OfType<object>())
            data.GetType().GetProperty("GlobalInstance", Any).SetValue(data, null);
        _loop.Stop();
    }
}

/// <summary>What a command could not do, told to whoever typed it.</summary>
public sealed class HostException(string message) : Exception(message);

/// <summary>
/// The phone's side of the app, its window and its popups: no native view, only the MauiContext through
/// which MAUI finds the app's services.
/// </summary>
sealed class PhoneHandler(IMauiContext context) : IViewHandler
{
    public bool HasContainer { get; set; }
    public object ContainerView => null;
    IView IViewHandler.VirtualView => VirtualView as IView;
    public Size GetDesiredSize(double widthConstraint, double heightConstraint) => Size.Zero;
    public void PlatformArrange(Rect frame) { }
    public object PlatformView => null;
    public IElement VirtualView { get; private set; }
    public IMauiContext MauiContext { get; private set; } = context;
    public void SetMauiContext(IMauiContext mauiContext) => MauiContext = mauiContext;
    public void SetVirtualView(IElement view) => VirtualView = view;
    public void UpdateValue(string property) { }
    public void DisconnectHandler() => VirtualView = null;

    /// <summary>A focus request is answered as a phone does: the view takes the focus (or drops it) and the request gets its result.</summary>
    public void Invoke(string command, object args = null)
    {
        if (VirtualView is not IView view)
            return;
        if (command == nameof(IView.Focus))
        {
            view.IsFocused = true;
            (args as FocusRequest)?.TrySetResult(true);
        }
        else if (command == nameof(IView.Unfocus))
            view.IsFocused = false;
    }
}

/// <summary>The platform's application object, through which code reaches the app's services.</summary>
sealed record PhoneApplication(IServiceProvider Services, IApplication Application) : IPlatformApplication;

/// <summary>The app's services, plus the keyed handlers through which MAUI shows alerts.</summary>
sealed class PhoneServices(IServiceProvider app, Dictionary<string, object> keyed) : IKeyedServiceProvider
{
    public object GetService(Type serviceType) => app.GetService(serviceType);

    public object GetKeyedService(Type serviceType, object serviceKey) =>
        serviceKey is string key && keyed.TryGetValue(key, out var service) && serviceType.IsInstanceOfType(service)
            ? service
            : (app as IKeyedServiceProvider)?.GetKeyedService(serviceType, serviceKey);

    public object GetRequiredKeyedService(Type serviceType, object serviceKey) =>
        GetKeyedService(serviceType, serviceKey) ?? throw new InvalidOperationException($"No service for {serviceType} keyed {serviceKey}.");
}
