/*
 * Declares OpenPay customer, card, token and charge operations at two levels. IOpenPayApi returns
 * tuples that pair a result or a bool with an ErrorRequestOpenPay, and none of its methods takes a
 * merchant argument. IOpenPayApiRequestDefinitions holds the Refit routes, each scoped under a
 * {merchant} path segment and returning the raw HTTP response.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using GartaTra.Legacy.Extensions;
using GartaTra.Legacy.Services.Models.OpenPay;
using Newtonsoft.Json;
using Refit;

namespace GartaTra.Legacy.Services.OpenPay;

public interface IOpenPayApi
{
    Task<(CustomerOpenPay, ErrorRequestOpenPay)> GetCustomer(string id);
    Task<(CustomerOpenPay, ErrorRequestOpenPay)> CreateCustomer(CustomerOpenPay body);
    Task<(bool, ErrorRequestOpenPay)> UpdateCard(string id, string cardId, string cvv);

    Task<(ResponseAddCardOpenPay, ErrorRequestOpenPay)> CreateCard(string id, [Body] RequestAddCardOpenPay body);
    Task<(ResponseTokenizeCardOpenPay, ErrorRequestOpenPay)> TokenizeCard([Body] RequestTokenizeCardOpenPay body);

    Task<(bool, ErrorRequestOpenPay)> DeleteCustomer(string id);

    Task<(List<ResponseAddCardOpenPay>, ErrorRequestOpenPay)> GetCustomerCards(string id);

    Task<(bool, ErrorRequestOpenPay)> DeleteCard(string id, string cardId);

    Task<(ChargeOpenPay, ErrorRequestOpenPay)> GetChargeById(string transactionId);
    
}

/// <summary>
/// The interface-level attribute adds an Authorization header with the Basic scheme to every route
/// below.
/// </summary>
[Headers("Authorization: Basic")]
public interface IOpenPayApiRequestDefinitions
{
    /// <summary>
    /// The id is not in the route, so AliasAs sends it as the external_id query item, for example
    /// GET /v1/m1/customers?external_id=42.
    /// </summary>
    [Get("/v1/{merchant}/customers")]
    Task<HttpResponseMessage> GetCustomer(string merchant, [AliasAs("external_id")] string id);

    [Post("/v1/{merchant}/customers")]
    Task<HttpResponseMessage> CreateCustomer(string merchant, [Body] CustomerOpenPay body);

    [Get("/v1/{merchant}/customers/{id}/cards")]
    Task<HttpResponseMessage> GetCustomerCards(string merchant, string id);

    /// <summary>
    /// This route takes a CardOpenPayUpdate argument, while the matching IOpenPayApi method takes a
    /// bare cvv string.
    /// </summary>
    [Put("/v1/{merchant}/customers/{id}/cards/{cardId}")]
    Task<HttpResponseMessage> UpdateCard(string merchant, string id, string cardId, CardOpenPayUpdate card);

    [Post("/v1/{merchant}/customers/{id}/cards")]
    Task<HttpResponseMessage> CreateCard(string merchant, string id, [Body] RequestAddCardOpenPay body);

    /// <summary>
    /// Tokenizing is scoped to the merchant but not tied to a customer id, unlike CreateCard above.
    /// </summary>
    [Post("/v1/{merchant}/tokens")]
    Task<HttpResponseMessage> TokenizeCard(string merchant, [Body] RequestTokenizeCardOpenPay body);
    [Delete("/v1/{merchant}/customers/{id}")]
    Task<HttpResponseMessage> DeleteCustomer(string merchant, string id);
    [Delete("/v1/{merchant}/customers/{id}/cards/{cardId}")]
    Task<HttpResponseMessage> DeleteCard(string merchant, string id, string cardId);
    
    [Get("/v1/{merchant}/charges/{transactionId}")]
    Task<HttpResponseMessage> GetChargeById(string merchant, string transactionId);
}
