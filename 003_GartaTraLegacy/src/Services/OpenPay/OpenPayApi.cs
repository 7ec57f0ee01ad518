using System.Net.Http.Headers;
using System.Text;
using GartaTra.Domain.Exceptions;
using GartaTra.Domain.Interfaces.DependencyServices.Firebase;
using GartaTra.Legacy.Services.Models.OpenPay;
using GartaTra.Legacy.Services.Utils;
using GartaTra.Openpay;
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using Refit;

namespace GartaTra.Legacy.Services.OpenPay
{
    public class OpenPayApi : BaseApi<IOpenPayApiRequestDefinitions>, IOpenPayApi
    {
        public OpenPayApi(string code = "YOUR_CONFIG_FUNCTION_KEY", string type = "89")
        {
            // Every request made through this client first awaits a fresh key from
            // OpenPayTokenManager; the handler receives the factory, not a fixed value, so each
            // call pays for one configuration lookup.
            Definitions = RestService.For<IOpenPayApiRequestDefinitions>(new HttpClient(new HttpLoggingHandler(async() => await OpenPayTokenManager.GetToken(code, type)))
            {
                BaseAddress = new Uri(UrlBase()),
            }, new RefitSettings(new NewtonsoftJsonContentSerializer()));
        }

        protected override string UrlBase()
        {
            return "https://api.openpay.mx";
        }

        /// <summary>
        /// Retry count and timeout feed BaseApi; a value of 60 is assumed to be seconds, as its
        /// unit is decided there.
        /// </summary>
        protected override int ValueRetryCount()
        {
            return 2;
        }

        protected override int ValueTimeOut()
        {
            return 60;
        }

        public async Task<(CustomerOpenPay customerOpenPay, ErrorRequestOpenPay errorRequestOpenPay)> GetCustomer(string id)
        {
            var (customers, error) = await ExecuteRequest(Definitions.GetCustomer("YOUR_OPENPAY_MERCHANT_ID", id));
            // The lookup returns a list; only the first match is used, and an empty list or null
            // yields the error value, which may itself be null.
            if (customers != null && customers.Any())
            {
                return (customers[0], null);
            }

            return (null, error);
        }

        public Task<(CustomerOpenPay customerOpenPay, ErrorRequestOpenPay errorRequestOpenPay)> CreateCustomer(CustomerOpenPay body)
        {
            return ExecuteRequest(Definitions.CreateCustomer("YOUR_OPENPAY_MERCHANT_ID", body));
        }

        public Task<(List<ResponseAddCardOpenPay> responseAddCardOpenPaies, ErrorRequestOpenPay errorRequestOpenPay)> GetCustomerCards(string id)
        {
            return ExecuteRequest(Definitions.GetCustomerCards("YOUR_OPENPAY_MERCHANT_ID", id));
        }

        public async Task<(bool response, ErrorRequestOpenPay errorRequestOpenPay)> UpdateCard(string id, string cardId, string cvv)
        {
            var (chargeOpenPay, error) = await ExecuteRequest(Definitions.UpdateCard("YOUR_OPENPAY_MERCHANT_ID", id, cardId, new CardOpenPayUpdate() { Cvv = cvv }));

            // Success is inferred from a non-null response body; an empty body counts as failure
            // even without an error.
            if (chargeOpenPay != null)
            {
                return (true, null);
            }

            return (false, error);
        }

        public Task<(ResponseAddCardOpenPay responseAddCardOpenPay, ErrorRequestOpenPay errorRequestOpenPay)> CreateCard(string id, [Body] RequestAddCardOpenPay body)
        {
            return ExecuteRequest(Definitions.CreateCard("YOUR_OPENPAY_MERCHANT_ID", id, body));
        }

        public Task<(bool response, ErrorRequestOpenPay errorRequestOpenPay)> DeleteCustomer(string id)
        {
            return ExecuteRequest(Definitions.DeleteCustomer("YOUR_OPENPAY_MERCHANT_ID", id));
        }

        public async Task<(bool response, ErrorRequestOpenPay errorRequestOpenPay)> DeleteCard(string id, string cardId)
        {
            var (statusCode, errorRequestOpenPay) = await ExecuteRequest(Definitions.DeleteCard("YOUR_OPENPAY_MERCHANT_ID", id, cardId));

            // Success here depends only on the absence of an error, since the delete response
            // carries no body to check.
            return (errorRequestOpenPay == null, errorRequestOpenPay);
        }

        public Task<(ChargeOpenPay customerOpenPay, ErrorRequestOpenPay errorRequestOpenPay)> GetChargeById(string transactionId)
        {
            return ExecuteRequest(Definitions.GetChargeById("YOUR_OPENPAY_MERCHANT_ID", transactionId));
        }

        public Task<(ResponseTokenizeCardOpenPay responseTokenizeCardOpenPay, ErrorRequestOpenPay errorRequestOpenPay)> TokenizeCard([Body] RequestTokenizeCardOpenPay body)
        {
            return ExecuteRequest(Definitions.TokenizeCard("YOUR_OPENPAY_MERCHANT_ID", body));
        }
    }

    /// <summary>
    /// Used by the constructor so the key is fetched lazily, per request, rather than once at
    /// construction.
    /// </summary>
    public static class OpenPayTokenManager
    {
        public static async Task<string> GetToken(string code, string type)
        {
            string token = null;
            Uri uri = new Uri($"{"https://config-functions.example/api"}/" +
               $"ConfigValueTrigger?code={code}&type={type}");
            var client = new HttpClient(new HttpLoggingHandler());
            try
            {
                HttpResponseMessage response = await client.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    token = await response.Content.ReadAsStringAsync();
                    // The key becomes the user part of a Basic credential with an empty password:
                    // "key:" is Base64-encoded, so the trailing colon must stay.
                    token = Convert.ToBase64String(Encoding.Default.GetBytes($"{token}:"));
                }
                else
                {
                    throw new RequestException((int)response.StatusCode, response.ReasonPhrase, response.RequestMessage.RequestUri.AbsolutePath);
                }
            }
            catch (Exception ex)
            {
                var crashReporting = DependencyService.Get<IFirebaseCrashReporting>();
                crashReporting?.Report(ex);
            }

            return token;
        }
    }
}
