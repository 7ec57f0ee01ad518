using GartaTra.Domain.Interfaces.DependencyServices.Firebase;
using GartaTra.QuasaNex.Platforms.Android.DependencyServices.Firebase;

namespace GartaTra.QuasaNex.Helpers;

public static class FirebaseAnalyticsHelper
{
    /// <summary>
    /// The payment method the user opened on the payment methods screen.
    /// </summary>
    public static void ReportSelectPaymentMethods(string paymentMethod) =>
        DependencyService.Get<IFirebaseAnalyticsService>()?.LogEvent("select_payment_method", new Dictionary<string, object>
        {
            { "payment_option", paymentMethod },
            { "platform", DeviceInfo.Platform.ToString() },
            { "screen_name", "METODOS_DE_PAGO" },
        });

    /// <summary>
    /// An event with its named values. IFirebaseAnalyticsService declares only the item-list form,
    /// so the plain form goes to the app's analytics service itself.
    /// </summary>
    public static void LogEvent(this IFirebaseAnalyticsService analytics, string eventName, IDictionary<string, object> parameters) =>
        (analytics as FirebaseAnalyticsServiceAndroid)?.LogEvent(eventName, parameters);
}
