// Stand-in for the OpenPay client library (the billing SDK's GartaTra.Openpay.CrossOpenpay; no
// source or package of it can be had here): only CrossOpenpay.IsSupported and
// CrossOpenpay.Current.Initialize, as App.xaml.cs (GartaTra.QuasaNex) uses them. It records the merchant
// settings it is given and grants nothing; tokens, cards and charges go through OpenPay's REST API
// (GartaTra.Legacy OpenPayApi), which the stand-in server answers.
namespace GartaTra.Openpay
{
    public static class CrossOpenpay
    {
        private static readonly Lazy<OpenpayClient> current = new Lazy<OpenpayClient>(() => new OpenpayClient());

        public static bool IsSupported => true;

        public static OpenpayClient Current => current.Value;
    }

    public class OpenpayClient
    {
        public string MerchantId { get; private set; }
        public string PublicApiKey { get; private set; }
        public bool IsProduction { get; private set; }

        public void Initialize(string merchantId, string publicApiKey, bool production)
        {
            MerchantId = merchantId;
            PublicApiKey = publicApiKey;
            IsProduction = production;
        }
    }
}
