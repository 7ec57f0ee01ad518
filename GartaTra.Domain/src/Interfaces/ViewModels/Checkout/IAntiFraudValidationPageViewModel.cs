using CommunityToolkit.Mvvm.Input;

namespace GartaTra.Domain.Interfaces.ViewModels.Checkout
{
    /// <summary>
    /// 3-D Secure check: the bank's page, watched until it returns to the portal.
    /// WebViewSourceChangedCommand takes the address the web view reached.
    /// </summary>
    public interface IAntiFraudValidationPageViewModel
    {
        bool Completed3dSecure { get; }

        string UrlCallback { get; }

        IAsyncRelayCommand<string> WebViewSourceChangedCommand { get; }
    }
}
