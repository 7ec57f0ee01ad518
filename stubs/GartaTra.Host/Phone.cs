// Stands in for what the phone's platform gives MAUI Essentials: preferences, secure storage and
// version tracking kept in a data folder, the app's name and version, the device and its display,
// an internet connection, and the launcher, browser, dialer, e-mail and share sheets, which print
// what they would open (a link only an app opens, where the data folder's installed-apps.txt names
// that app's link scheme). Essentials' SetDefault/SetCurrent are internal: they are set by reflection.
using System.Globalization;
using System.Reflection;
using System.Text.Json;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.ApplicationModel.DataTransfer;

namespace GartaTra.Host;

static class Phone
{
    public static void Install(string dataFolder, Assembly app, TextWriter output)
    {
        Directory.CreateDirectory(dataFolder);
        var preferences = new FolderPreferences(Path.Combine(dataFolder, "preferences.json"));
        var appInfo = new HostAppInfo(app);
        var actions = new PhoneActions(output, Path.Combine(dataFolder, "installed-apps.txt"));
        var essentials = typeof(Preferences).Assembly;
        Set(typeof(Preferences), "SetDefault", preferences);
        Set(typeof(SecureStorage), "SetDefault", new FolderSecureStorage(Path.Combine(dataFolder, "secure-storage.json")));
        Set(typeof(AppInfo), "SetCurrent", appInfo);
        Set(typeof(VersionTracking), "SetDefault", Activator.CreateInstance(
            essentials.GetType("Microsoft.Maui.ApplicationModel.VersionTrackingImplementation", true),
            preferences, appInfo));
        Set(typeof(DeviceInfo), "SetCurrent", new HostDeviceInfo());
        Set(typeof(DeviceDisplay), "SetCurrent", new HostDisplay());
        Set(typeof(Connectivity), "SetCurrent", new HostConnectivity());
        Set(typeof(Launcher), "SetDefault", actions);
        Set(typeof(Browser), "SetDefault", actions);
        Set(typeof(PhoneDialer), "SetDefault", actions);
        Set(typeof(Email), "SetDefault", actions);
        Set(typeof(Share), "SetDefault", actions);
    }

    static void Set(Type type, string method, object value) =>
        type.GetMethod(method, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
            .Invoke(null, [value]);
}

/// <summary>Name-value pairs kept as JSON in one file, one section per shared name.</summary>
sealed class FolderStore(string file)
{
    Dictionary<string, Dictionary<string, string>> _sections;

    public T Use<T>(string section, Func<Dictionary<string, string>, T> use, bool write = false)
    {
        lock (this)
        {
            _sections ??= File.Exists(file)
                ? JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(file))
                : new();
            if (!_sections.TryGetValue(section ?? "", out var values))
                _sections[section ?? ""] = values = new();
            var result = use(values);
            if (write)
                File.WriteAllText(file, JsonSerializer.Serialize(_sections));
            return result;
        }
    }
}

sealed class FolderPreferences(string file) : IPreferences
{
    readonly FolderStore _store = new(file);

    public bool ContainsKey(string key, string sharedName = null) => _store.Use(sharedName, v => v.ContainsKey(key));

    public void Remove(string key, string sharedName = null) => _store.Use(sharedName, v => v.Remove(key), true);

    public void Clear(string sharedName = null) => _store.Use(sharedName, v => { v.Clear(); return true; }, true);

    public void Set<T>(string key, T value, string sharedName = null) => _store.Use(sharedName, v =>
    {
        if (value is null)
            return v.Remove(key);
        v[key] = value switch
        {
            DateTime date => date.ToBinary().ToString(CultureInfo.InvariantCulture),
            DateTimeOffset date => date.ToString("O", CultureInfo.InvariantCulture),
            _ => Convert.ToString(value, CultureInfo.InvariantCulture),
        };
        return true;
    }, true);

    public T Get<T>(string key, T defaultValue, string sharedName = null) => _store.Use(sharedName, v =>
    {
        if (!v.TryGetValue(key, out var text))
            return defaultValue;
        if (typeof(T) == typeof(DateTime))
            return (T)(object)DateTime.FromBinary(long.Parse(text, CultureInfo.InvariantCulture));
        if (typeof(T) == typeof(DateTimeOffset))
            return (T)(object)DateTimeOffset.Parse(text, CultureInfo.InvariantCulture);
        return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
    });
}

/// <summary>
/// Values are kept as plain JSON in the data folder, unlike MAUI's SecureStorage, which on Android
/// encrypts them with a key held in the Android Keystore.
/// </summary>
sealed class FolderSecureStorage(string file) : ISecureStorage
{
    readonly FolderStore _store = new(file);

    public Task<string> GetAsync(string key) =>
        Task.FromResult(_store.Use(null, v => v.TryGetValue(key, out var value) ? value : null));

    public Task SetAsync(string key, string value)
    {
        ArgumentNullException.ThrowIfNull(value);
        _store.Use(null, v => v[key] = value, true);
        return Task.CompletedTask;
    }

    public bool Remove(string key) => _store.Use(null, v => v.Remove(key), true);

    public void RemoveAll() => _store.Use(null, v => { v.Clear(); return true; }, true);
}

/// <summary>
/// The app's name and version, read from its assembly. The build number is the assembly
/// version's revision, or 1 (a MAUI project's default ApplicationVersion) where that is 0.
/// </summary>
sealed class HostAppInfo(Assembly app) : IAppInfo
{
    readonly Version _version = app.GetName().Version ?? new Version(1, 0, 0, 0);

    public string PackageName => app.GetName().Name;
    public string Name => app.GetCustomAttribute<AssemblyTitleAttribute>()?.Title ?? PackageName;
    public string VersionString => Version.ToString();
    public Version Version => new(_version.Major, _version.Minor, Math.Max(_version.Build, 0));
    public string BuildString => Math.Max(_version.Revision, 1).ToString(CultureInfo.InvariantCulture);
    /// <summary>
    /// Does nothing in this stub, unlike MAUI's AppInfo, which opens the app's page in the system
    /// settings.
    /// </summary>
    public void ShowSettingsUI() { }
    /// <summary>
    /// Always light here, where MAUI's AppInfo reports the theme the system is set to.
    /// </summary>
    public AppTheme RequestedTheme => AppTheme.Light;
    public AppPackagingModel PackagingModel => AppPackagingModel.Packaged;
    public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;
}

/// <summary>The phone the app was written for: an Android handset.</summary>
sealed class HostDeviceInfo : IDeviceInfo
{
    public string Model => "GartaTra host";
    public string Manufacturer => "GartaTra";
    public string Name => Environment.MachineName;
    public string VersionString => Version.ToString();
    public Version Version => new(14, 0);
    public DevicePlatform Platform => DevicePlatform.Android;
    public DeviceIdiom Idiom => DeviceIdiom.Phone;
    public DeviceType DeviceType => DeviceType.Virtual;
}

sealed class HostDisplay : IDeviceDisplay
{
    public bool KeepScreenOn { get; set; }
    /// <summary>
    /// A fixed portrait screen. MainDisplayInfoChanged keeps no handlers, so it is never raised,
    /// unlike MAUI's DeviceDisplay, which raises it as the display turns or changes.
    /// </summary>
    public DisplayInfo MainDisplayInfo => new(1080, 2400, 2.75, DisplayOrientation.Portrait, DisplayRotation.Rotation0, 60);
    public event EventHandler<DisplayInfoChangedEventArgs> MainDisplayInfoChanged { add { } remove { } }
}

sealed class HostConnectivity : IConnectivity
{
    /// <summary>
    /// Always Wi-Fi with internet access, and ConnectivityChanged keeps no handlers, unlike MAUI's
    /// Connectivity, which follows the device's network and raises the event when it changes.
    /// </summary>
    public IEnumerable<ConnectionProfile> ConnectionProfiles => [ConnectionProfile.WiFi];
    public NetworkAccess NetworkAccess => NetworkAccess.Internet;
    public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged { add { } remove { } }
}

/// <summary>
/// What would leave the app for another one: printed as "[phone] ...". A link opens in the phone's
/// own apps (browser, dialer, mail, maps, files) or in an installed app whose link scheme is a line
/// of installedApps.
/// </summary>
sealed class PhoneActions(TextWriter output, string installedApps) : ILauncher, IBrowser, IPhoneDialer, IEmail, IShare
{
    static readonly string[] Own = ["http", "https", "tel", "mailto", "geo", "file"];

    bool Opens(Uri uri) => uri.IsAbsoluteUri && (Own.Contains(uri.Scheme)
        || File.Exists(installedApps) && File.ReadLines(installedApps).Any(app => app.Trim() == uri.Scheme));

    Task<bool> Print(string what)
    {
        lock (output)
            output.WriteLine("[phone] " + what);
        return Task.FromResult(true);
    }

    public Task<bool> CanOpenAsync(Uri uri) => Task.FromResult(Opens(uri));
    public Task<bool> OpenAsync(Uri uri) => Print("open URL " + uri);
    public Task<bool> OpenAsync(OpenFileRequest request) => Print("open file " + request.File?.FullPath);
    public Task<bool> TryOpenAsync(Uri uri) => Opens(uri) ? Print("open URL " + uri) : Task.FromResult(false);
    public Task<bool> OpenAsync(Uri uri, BrowserLaunchOptions options) => Print("open URL " + uri);
    public bool IsSupported => true;
    /// <summary>
    /// Prints any number, blank or null too, where MAUI's PhoneDialer throws ArgumentNullException
    /// for a blank number.
    /// </summary>
    public void Open(string number) => Print("call " + number);
    public bool IsComposeSupported => true;
    public Task ComposeAsync(EmailMessage message) =>
        Print($"e-mail to {string.Join(", ", message?.To ?? [])}: {message?.Subject}");
    public Task RequestAsync(ShareTextRequest request) => Print("share " + (request.Uri ?? request.Text));
    public Task RequestAsync(ShareFileRequest request) => Print("share file " + request.File?.FullPath);
    public Task RequestAsync(ShareMultipleFilesRequest request) =>
        Print("share files " + string.Join(", ", request.Files.Select(f => f.FullPath)));
}
