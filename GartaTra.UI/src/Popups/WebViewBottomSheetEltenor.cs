namespace GartaTra.UI.Popups;

/// <summary>
/// Full-height sheet that shows a web page.
/// </summary>
public class WebViewBottomSheetEltenor : BottomSheetBaseEltenor
{
    protected readonly WebView _webView;

    public WebViewBottomSheetEltenor(Uri uri)
    {
        IsModalFullScreen = true;
        _webView = new WebView { Source = uri };
        Body = _webView;
    }
}
