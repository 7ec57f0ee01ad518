/*
 * Shows a sign-up web page inside a modal, driven by a remote config. It keeps the user on the
 * configured sign-up URL, opens other matching links in the system browser, and closes itself when
 * the page reports the login URL. Navigation handlers are attached while the page is visible. When
 * the user closes the modal, a confirmation popup is shown first, and its Closed callback closes
 * this modal.
 */
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Models.Firebase.RemoteConfig.Modals;
using System.Text.RegularExpressions;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;

namespace GartaTra.QuasaNex.Views.Account.Modals;

public partial class SignUpWebViewModal
{
    #region Properties

    private SignUpModalRemoteConfig _remoteConfig;
    private CloseConfirmationModal _modal;
    private readonly INavigationService _navigationService;

    #endregion

    #region Constructors

    /// <summary>
    /// This constructor leaves _remoteConfig and _navigationService null, so both navigation
    /// handlers do nothing and CloseInvokingAction shows no popup.
    /// </summary>
    public SignUpWebViewModal(Uri uri) : base(uri)
    {
        InitializeComponent();

        SettingFirebaseRemoteConfig();
    }


    public SignUpWebViewModal(INavigationService navigationService,
        SignUpModalRemoteConfig signUpModalRemoteConfig) : base(new Uri(signUpModalRemoteConfig?.SignUpUrl ??
                                                                      string.Empty))
    {
        _navigationService = navigationService;
        _remoteConfig = signUpModalRemoteConfig;

        InitializeComponent();

        SettingFirebaseRemoteConfig();
    }

    #endregion

    #region Methods

    private void SignUpWebViewModalClosed()
    {
        MainThread.BeginInvokeOnMainThread(async () => { await Close(); });
    }


    /// <summary>
    /// A new confirmation modal is created on each close request and kept in _modal; without a
    /// navigation service the task completes and nothing is shown.
    /// </summary>
    public override Task CloseInvokingAction()
    {
        _modal = new CloseConfirmationModal
        {
            Closed = SignUpWebViewModalClosed
        };
        return _navigationService != null
            ? MainThread.InvokeOnMainThreadAsync(async () => { await _navigationService.ShowPopup(_modal); })
            : Task.CompletedTask;
    }

    private void WebViewNavigated(object sender, WebNavigatedEventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // The script is injected only after loading the page whose URL equals SignUpUrl
            // exactly, and only on Android; it posts the new href to window.myBridge on every
            // pushState or popstate.
            if (_remoteConfig != null && e.Url.Equals(_remoteConfig.SignUpUrl))
            {
                if (DeviceInfo.Platform.Equals(DevicePlatform.Android))
                    await _webView.EvaluateJavaScriptAsync(
                        @"
                        (function() {
                            var pushState = history.pushState;
                            history.pushState = function(state) {
                                pushState.apply(history, arguments);
                                window.myBridge.postMessage(window.location.href);
                            }
                            window.addEventListener('popstate', function() {
                                window.myBridge.postMessage(window.location.href);
                            });
                        })();
                    ");
            }
        });
    }

    private void WebViewNavigating(object sender, WebNavigatingEventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            if (_remoteConfig != null)
            {
                // A URL that matches the validation pattern but is not the sign-up page is
                // cancelled, the web view is pointed back at SignUpUrl, and the URL is opened
                // externally. For example, DefaultPrivacyPolicyUrl opens PrivacyPolicyUrl instead.
                if (Regex.IsMatch(e.Url, _remoteConfig.UrlValidationRegex ?? string.Empty) &&
                    !e.Url.Equals(_remoteConfig.SignUpUrl))
                {
                    e.Cancel = true;
                    _webView.Source = (_remoteConfig?.SignUpUrl);
                    var url = e.Url.Equals(_remoteConfig?.DefaultPrivacyPolicyUrl)
                        ? _remoteConfig.PrivacyPolicyUrl
                        : e.Url;

                    if (!string.IsNullOrEmpty(url))
                        await Launcher.Default.OpenAsync(new Uri(url));
                }
                else
                {
                    // On iOS, any other navigation reads the page's current href through script
                    // and checks it against the login URL.
                    if (DeviceInfo.Platform.Equals(DevicePlatform.iOS))
                    {
                        var message = await _webView.EvaluateJavaScriptAsync("window.location.href");

                        WebViewOnMessage(message);
                    }
                }
            }
        });
    }

    private void WebViewOnMessage(string message)
    {
        // Plain string equality is used, so the href must match LoginUrl exactly to close the
        // modal.
        if (message.Equals(_remoteConfig?.LoginUrl))
            MainThread.BeginInvokeOnMainThread(async () => { await Close(); });
    }

    #endregion

    #region Lifecycle

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Handlers are added here and removed in OnDisappearing, so they run only while the page
        // is shown and are not attached twice when it reappears.
        _webView.Navigating += WebViewNavigating;
        _webView.Navigated += WebViewNavigated;
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        _webView.Navigating -= WebViewNavigating;
        _webView.Navigated -= WebViewNavigated;
    }

    #endregion
}
