// Stands in for the phone's gallery: the storage permission its user grants (MAUI's
// Permissions.StorageWrite has no answer on plain net10.0), asked in the phone's own dialog and
// kept in the data folder, and the capture view's platform handler (CaptureViewEltenorHandler,
// Android-only), which saves a picture of the view in the data folder's DCIM/GartaTra. No renderer
// draws the view here: the picture is a blank one the size of the phone's screen.
using GartaTra.UI.CaptureView;
using SkiaSharp;

namespace GartaTra.Host;

sealed class StorageWritePhone(string dataFolder, Func<string, string[], Task<string>> ask) : Permissions.StorageWrite
{
    const string Allow = "Permitir", Key = "StorageWrite";
    readonly FolderStore _granted = new(Path.Combine(dataFolder, "permissions.json"));

    public override Task<PermissionStatus> CheckStatusAsync() =>
        Task.FromResult(_granted.Use(null, v => v.ContainsKey(Key)) ? PermissionStatus.Granted : PermissionStatus.Denied);

    public override async Task<PermissionStatus> RequestAsync()
    {
        if (await CheckStatusAsync() == PermissionStatus.Granted)
            return PermissionStatus.Granted;
        var answer = await ask($"¿Permitir que {AppInfo.Current.Name} acceda a fotos y contenido multimedia de tu dispositivo?", [Allow, "No permitir"]);
        if (answer != Allow)
            return PermissionStatus.Denied;
        _granted.Use(null, v => v[Key] = "granted", true);
        return PermissionStatus.Granted;
    }
}

sealed class CaptureViewPhone(IMauiContext context, string dataFolder, Action<string> print) : IViewHandler
{
    CaptureViewEltenor _view;
    public object PlatformView => null;
    public IElement VirtualView => _view;
    IView IViewHandler.VirtualView => _view;
    public IMauiContext MauiContext { get; private set; } = context;
    public bool HasContainer { get; set; }
    public object ContainerView => null;
    public void SetMauiContext(IMauiContext mauiContext) => MauiContext = mauiContext;
    public Size GetDesiredSize(double widthConstraint, double heightConstraint) => Size.Zero;
    public void PlatformArrange(Rect frame) { }
    public void UpdateValue(string property) { }
    public void Invoke(string command, object args = null) { }

    public void SetVirtualView(IElement view)
    {
        _view = (CaptureViewEltenor)view;
        _view.OnDrawBitmap += Draw;
    }

    /// <summary>MAUI disconnects a popped page's views twice (as the page is removed and as it is navigated from): the second time, nothing is left to let go.</summary>
    public void DisconnectHandler()
    {
        if (_view is null)
            return;
        _view.OnDrawBitmap -= Draw;
        _view = null;
    }

    /// <summary>Saves the picture as the app's handler names it; reports false when it can't.</summary>
    void Draw(object sender, EventArgs e)
    {
        var view = (CaptureViewEltenor)sender;
        try
        {
            var folder = Directory.CreateDirectory(Path.Combine(dataFolder, "DCIM", "GartaTra")).FullName;
            var file = Path.Combine(folder, $"recibo_oxxo_{DateTime.Now:hhmmss}_{DateTime.Now:ddMMyy}.png");
            var screen = DeviceDisplay.Current.MainDisplayInfo;
            using var bitmap = new SKBitmap((int)screen.Width, (int)screen.Height);
            bitmap.Erase(SKColors.White);
            using (var png = File.Create(file))
                bitmap.Encode(png, SKEncodedImageFormat.Png, 100);
            print("[phone] picture saved " + file);
            view.OnResult?.Invoke(true, e);
        }
        catch
        {
            view.OnResult?.Invoke(false, e);
        }
    }
}
