// Stands in for the phone's web view (MAUI's WebViewHandler and the platform browser view): it has
// no script engine, so a script evaluated in the page answers null, as a page whose scripts didn't
// load does; it loads an http(s) Source as a browser would, following each redirect after telling
// the app through Navigating (which may cancel it), and prints what it opens.
using System.Net;

namespace GartaTra.Host;

sealed class WebViewPhone(IMauiContext context, Action<Action> post, Action<string> print) : IViewHandler
{
    static readonly HttpClient Http = new(new HttpClientHandler { AllowAutoRedirect = false });

    WebView _web;
    public object PlatformView => null;
    public IElement VirtualView => _web;
    IView IViewHandler.VirtualView => _web;
    public IMauiContext MauiContext { get; private set; } = context;
    public bool HasContainer { get; set; }
    public object ContainerView => null;
    public void SetMauiContext(IMauiContext mauiContext) => MauiContext = mauiContext;
    public void SetVirtualView(IElement view)
    {
        _web = (WebView)view;
        UpdateValue(nameof(WebView.Source));
    }

    public Size GetDesiredSize(double widthConstraint, double heightConstraint) => Size.Zero;
    public void PlatformArrange(Rect frame) { }
    public void DisconnectHandler() => _web = null;

    public void Invoke(string command, object args = null)
    {
        if (args is EvaluateJavaScriptAsyncRequest script)
            script.SetResult(null);
    }

    public void UpdateValue(string property)
    {
        if (property == nameof(WebView.Source) && _web?.Source is UrlWebViewSource { Url: { } url }
            && Uri.TryCreate(url, UriKind.Absolute, out var uri) && uri.Scheme.StartsWith("http"))
            _ = Load(_web, uri);
    }

    async Task Load(WebView web, Uri uri)
    {
        print("[phone] web view opens " + uri);
        for (var hops = 0; hops < 10; hops++)
        {
            HttpResponseMessage response;
            try
            {
                response = await Http.GetAsync(uri);
            }
            catch (HttpRequestException e)
            {
                print($"[phone] web view can't reach {uri.Host}: {e.Message}");
                return;
            }
            if (response.Headers.Location is not { } location || (int)response.StatusCode is < 300 or >= 400)
                return;
            uri = new Uri(uri, location);
            var next = uri.ToString();
            var cancelled = new TaskCompletionSource<bool>();
            post(() => cancelled.SetResult(((IWebView)web).Navigating(WebNavigationEvent.NewPage, next)));
            if (await cancelled.Task)
                return;
            print("[phone] web view follows to " + uri);
        }
    }
}
