/*
 * Exposes a payment REST API through methods that each return a result paired with an error
 * object. The constructor builds a Refit client whose HttpClient handler receives a delegate that
 * fetches credentials through OpenPayTokenManager.GetToken. GetToken calls a configuration
 * endpoint, turns the returned text into a Base64 Basic-style string, and reports any failure to
 * crash reporting before returning null. Every API method passes the same constant first argument
 * plus its own arguments to the matching Refit definition and runs it through the inherited
 * ExecuteRequest.
 */
using System.Net.Http.Headers;
using System.Text;
using GartaTra.Domain.Exceptions;
using GartaTra.Domain.Interfaces.DependencyServices.Firebase;
using GartaTra.Legacy.Services.Models.OpenPay;
using GartaTra.Legacy.Services.Utils;
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using Refit;

namespace GartaTra.Legacy.Services.OpenPay
{
    public class OpenPayApi : BaseApi<IOpenPayApiRequestDefinitions>, IOpenPayApi
    {
        /// <summary>
        /// The default arguments are forwarded unchanged to GetToken as the code and type query
        /// values.
        /// </summary>
        public OpenPayApi(string code = "YOUR_CONFIG_FUNCTION_KEY", string type = "89")
        {
            // The token delegate goes to the handler rather than being awaited here, so
            // construction makes no network call. The Newtonsoft serializer replaces Refit's
            // default.
            Definitions = RestService.For<IOpenPayApiRequestDefinitions>(new HttpClient(new HttpLoggingHandler(async() => await OpenPayTokenManager.GetToken(code, type)))
            {
                BaseAddress = new Uri(UrlBase()),
            }, new RefitSettings(new NewtonsoftJsonContentSerializer()));
        }

        protected override string UrlBase()
        {
            return GartaTra.Domain.ServerUrl.Of("https://api.openpay.mx");
        }

        protected override int ValueRetryCount()
        {
            return 2;
        }

        protected override int ValueTimeOut()
        {
            return 60;
        }

        public async Task<(CustomerOpenPay, ErrorRequestOpenPay)> GetCustomer(string id)
        {
            // The endpoint is typed as a list, and only the first customer is kept, so a result
            // with three customers returns index 0 and drops the other two.
            var (customers, error) = await ExecuteRequest<List<CustomerOpenPay>, ErrorRequestOpenPay>(Definitions.GetCustomer("YOUR_OPENPAY_MERCHANT_ID", id));
            if (customers != null && customers.Any())
            {
                return (customers[0], null);
            }

            // A null or empty list returns the error produced by ExecuteRequest, so callers must
            // check both tuple items.
            return (null, error);
        }

        public Task<(CustomerOpenPay, ErrorRequestOpenPay)> CreateCustomer(CustomerOpenPay body)
        {
            return ExecuteRequest<CustomerOpenPay, ErrorRequestOpenPay>(Definitions.CreateCustomer("YOUR_OPENPAY_MERCHANT_ID", body));
        }

        public Task<(List<ResponseAddCardOpenPay>, ErrorRequestOpenPay)> GetCustomerCards(string id)
        {
            return ExecuteRequest<List<ResponseAddCardOpenPay>, ErrorRequestOpenPay>(Definitions.GetCustomerCards("YOUR_OPENPAY_MERCHANT_ID", id));
        }

        public async Task<(bool, ErrorRequestOpenPay)> UpdateCard(string id, string cardId, string cvv)
        {
            // Only the CVV is sent in the update body, and success means a non-null deserialized
            // response.
            var (updatedCard, error) = await ExecuteRequest<object, ErrorRequestOpenPay>(Definitions.UpdateCard("YOUR_OPENPAY_MERCHANT_ID", id, cardId, new CardOpenPayUpdate() { Cvv = cvv }));

            if (updatedCard != null)
            {
                return (true, null);
            }

            return (false, error);
        }

        public Task<(ResponseAddCardOpenPay, ErrorRequestOpenPay)> CreateCard(string id, [Body] RequestAddCardOpenPay body)
        {
            return ExecuteRequest<ResponseAddCardOpenPay, ErrorRequestOpenPay>(Definitions.CreateCard("YOUR_OPENPAY_MERCHANT_ID", id, body));
        }

        public Task<(bool, ErrorRequestOpenPay)> DeleteCustomer(string id)
        {
            return ExecuteRequest<bool, ErrorRequestOpenPay>(Definitions.DeleteCustomer("YOUR_OPENPAY_MERCHANT_ID", id));
        }

        public async Task<(bool, ErrorRequestOpenPay)> DeleteCard(string id, string cardId)
        {
            // Unlike UpdateCard, success here depends only on the error being null, so a null body
            // with no error still counts as deleted.
            var (_, errorRequestOpenPay) = await ExecuteRequest<object, ErrorRequestOpenPay>(Definitions.DeleteCard("YOUR_OPENPAY_MERCHANT_ID", id, cardId));

            return (errorRequestOpenPay == null, errorRequestOpenPay);
        }

        public Task<(ChargeOpenPay, ErrorRequestOpenPay)> GetChargeById(string transactionId)
        {
            return ExecuteRequest<ChargeOpenPay, ErrorRequestOpenPay>(Definitions.GetChargeById("YOUR_OPENPAY_MERCHANT_ID", transactionId));
        }

        public Task<(ResponseTokenizeCardOpenPay, ErrorRequestOpenPay)> TokenizeCard([Body] RequestTokenizeCardOpenPay body)
        {
            return ExecuteRequest<ResponseTokenizeCardOpenPay, ErrorRequestOpenPay>(Definitions.TokenizeCard("YOUR_OPENPAY_MERCHANT_ID", body));
        }
    }

    public static class OpenPayTokenManager
    {
        public static async Task<string> GetToken(string code, string type)
        {
            // Stays null unless the request succeeds, so every failure path returns null.
            string token = null;
            Uri uri = new Uri($"{GartaTra.Domain.ServerUrl.Of("https://config-functions.example/api")}/" +
               $"ConfigValueTrigger?code={code}&type={type}");
            var client = new HttpClient(new HttpLoggingHandler());
            try
            {
                HttpResponseMessage response = await client.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    token = await response.Content.ReadAsStringAsync();
                    // Appending a colon before Base64 gives the username-with-empty-password Basic
                    // form: a body of abc becomes abc: and then YWJjOg==.
                    token = Convert.ToBase64String(Encoding.Default.GetBytes($"{token}:"));
                }
                else
                {
                    // Thrown inside the try, so it is caught just below and reported instead of
                    // reaching the caller.
                    throw new RequestException((int)response.StatusCode, response.ReasonPhrase, response.RequestMessage.RequestUri.AbsolutePath);
                }
            }
            catch (Exception ex)
            {
                // If no crash reporter is registered, the null-conditional call skips reporting
                // and the method still returns null.
                var crashReporting = DependencyService.Get<IFirebaseCrashReporting>();
                crashReporting?.Report(ex);
            }

            return token;
        }
    }
}
