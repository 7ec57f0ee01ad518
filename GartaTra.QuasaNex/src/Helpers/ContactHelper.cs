using GartaTra.QuasaNex.Resources.Strings;

namespace GartaTra.QuasaNex.Helpers;

/// <summary>
/// The ways to reach customer service: its phone lines through the dialer and its WhatsApp chat.
/// </summary>
public static class ContactHelper
{
    /// <summary>
    /// The WhatsApp chat of the first customer service line (country code 52, Mexico).
    /// </summary>
    private static string WhatsAppUrl => "https://wa.me/52" + new string(AppResources.PhoneOne.Where(char.IsDigit).ToArray());

    /// <summary>
    /// Opens the dialer on the number; spaces in it are dropped.
    /// </summary>
    public static Task CallPhone(string phoneNumber) => MainThread.InvokeOnMainThreadAsync(() =>
    {
        if (PhoneDialer.Default.IsSupported)
            PhoneDialer.Default.Open(phoneNumber.Replace(" ", string.Empty));
    });

    public static Task OpenWhatsApp() => Launcher.Default.OpenAsync(new Uri(WhatsAppUrl));
}
