/*
 * Builds an Azure Notification Hub SharedAccessSignature value by signing the URL-encoded hub
 * address plus an expiry time with HMAC-SHA256, keyed by the shared access key, then formatting
 * the sr, sig, se and skn fields.
 */
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace GartaTra.Legacy.Helpers
{
    public static class PushNotificationHelper
    {

        public static string CreateTokenAzureHubNotification()
        {
            string uri = "https://notificationhub.example/notificationhub";

            string SasKeyName = "DefaultFullSharedAccessSignature";
            string SasKeyValue = "<SAS_KEY_VALUE>";

            // Number of seconds from 1/1/1970
            TimeSpan sinceEpoch = DateTime.UtcNow - new DateTime(1970, 1, 1);
            // 604800 seconds, so the expiry is Unix time one week ahead; for example, a current
            // time of 1700000000 gives se=1700604800.
            int week = 60 * 60 * 24 * 7;
            string expiry = Convert.ToString((int)sinceEpoch.TotalSeconds + week);

            string stringToSign = HttpUtility.UrlEncode(uri) + "\n" + expiry;

            HMACSHA256 hmac = new(Encoding.UTF8.GetBytes(SasKeyValue));

            // The Base64 signature is URL-encoded again in the result because it may contain +, /
            // or =.
            string signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(stringToSign)));

            return String.Format(CultureInfo.InvariantCulture, "SharedAccessSignature sr={0}&sig={1}&se={2}&skn={3}", HttpUtility.UrlEncode(uri), HttpUtility.UrlEncode(signature), expiry, SasKeyName);

        }
    }
}
