using System.Collections.Generic;
using System.Threading.Tasks;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Legacy.Models.GartaTraFase2;
using GartaTra.Legacy.Services.GartaTraFase2;
using GartaTra.Legacy.Services.Models.OpenPay;
using GartaTra.Legacy.Services.OpenPay;
using GartaTra.Legacy.UseCases.Contracts;
using Microsoft.Extensions.DependencyInjection;

namespace GartaTra.Legacy.UseCases.Implementations;

/// <summary>
/// The signed-in client's payment cards. OpenPay holds the cards themselves under a customer whose
/// external_id is the client id; GartaTraFase2 keeps the client's list of saved cards (alias, last
/// digits, type) that the payment pages show. Each result starts with a success flag; the last
/// string is the message to show when it is false.
/// </summary>
public class PaymentCardUseCases : IPaymentCardUseCases
{
    private readonly IOpenPayApi _openPayApi = new OpenPayApi();
    private readonly IGartaTraFase2Api _gartaTraFase2Api = new GartaTraFase2Api();

    private static IUserSessionUseCases UserSession =>
        Application.Current?.Handler?.MauiContext?.Services.GetService<IUserSessionUseCases>();

    private static async Task<(bool, string)> GetIdClient() =>
        UserSession is { } userSession ? await userSession.GetIdClient() : (false, null);

    public async Task<(bool, List<CardDetailGartaTraFase2>, string)> GetCards()
    {
        var (hasClient, idClient) = await GetIdClient();
        if (!hasClient)
            return (false, null, null);

        var (cards, error) = await _gartaTraFase2Api.GetCards(idClient);
        if (cards?.Cards is null)
            return (false, null, Message(error));

        return (true, cards.Cards, null);
    }

    public async Task<(bool, string, string)> GetIdCustomer()
    {
        var (hasClient, idClient) = await GetIdClient();
        if (!hasClient)
            return (false, null, null);

        var (customer, error) = await _openPayApi.GetCustomer(idClient);
        if (customer?.Id is null)
            return (false, null, error?.DescriptionCustomer);

        return (true, customer.Id, null);
    }

    /// <summary>
    /// Tokenizes the card under the client's OpenPay customer, creating the customer from the
    /// session's profile the first time.
    /// </summary>
    public async Task<(bool, (string idCustomer, string tokenCard), string)> TokenizeCard(string holderName, string cardNumber, string expYear, string expMonth, string cvv)
    {
        var (hasCustomer, idCustomer, customerError) = await GetOrCreateCustomer();
        if (!hasCustomer)
            return (false, default, customerError);

        var (token, error) = await _openPayApi.TokenizeCard(new RequestTokenizeCardOpenPay
        {
            HolderName = holderName,
            CardNumber = cardNumber,
            ExpirationYear = expYear,
            ExpirationMonth = expMonth,
            Cvv2 = cvv
        });
        if (token?.Id is null)
            return (false, default, error?.DescriptionCustomer);

        return (true, (idCustomer, token.Id), null);
    }

    /// <summary>
    /// With tokenizeOnly the card is only tokenized and the token is returned for a one-off
    /// charge. Otherwise the token becomes an OpenPay card of the customer, saved in
    /// GartaTraFase2 under the alias, and the card id is returned in place of the spent token.
    /// </summary>
    public async Task<(bool, (string idCustomer, string tokenCard), string)> CreateCard(string holderName, string cardNumber, string expYear, string expMonth, string cvv, string alias, bool tokenizeOnly)
    {
        var (tokenized, (idCustomer, tokenCard), tokenError) = await TokenizeCard(holderName, cardNumber, expYear, expMonth, cvv);
        if (!tokenized || tokenizeOnly)
            return (tokenized, (idCustomer, tokenCard), tokenError);

        var (card, error) = await _openPayApi.CreateCard(idCustomer, new RequestAddCardOpenPay
        {
            DeviceSessionId = await GetDeviceSessionId(),
            TokenId = tokenCard
        });
        if (card?.Id is null)
            return (false, default, error?.DescriptionCustomer);

        var (_, idClient) = await GetIdClient();
        var (saved, savedError) = await _gartaTraFase2Api.CreateCard(new CardDetailGartaTraFase2
        {
            IdOpenpay = card.Id,
            Digits = card.CardNumber?.Length > 4 ? card.CardNumber[^4..] : card.CardNumber,
            Alias = alias,
            CreationDate = DateTime.Now,
            Type = new TypeCardGartaTraFase2 { ShortDescription = card.Brand, Description = card.BankName },
            TypeCard = new TypeCardGartaTraFase2 { ShortDescription = card.Type, Description = card.Type },
            Token = tokenCard,
            Customer = new CustomerPayment { CustomerId = idClient, HolderName = holderName, CreationDate = DateTime.Now }
        });
        if (saved is null)
        {
            await _openPayApi.DeleteCard(idCustomer, card.Id);
            return (false, default, Message(savedError));
        }

        return (true, (idCustomer, card.Id), null);
    }

    /// <summary>
    /// Removes the card from OpenPay and from the saved list; cardId is its OpenPay id.
    /// </summary>
    public async Task<(bool, string)> DeleteCard(string cardId)
    {
        var (hasCustomer, idCustomer, customerError) = await GetIdCustomer();
        if (!hasCustomer)
            return (false, customerError);

        var (deleted, error) = await _openPayApi.DeleteCard(idCustomer, cardId);
        if (!deleted)
            return (false, error?.DescriptionCustomer);

        var (removed, removedError) = await _gartaTraFase2Api.DeleteCard(cardId);
        return removed is null ? (false, Message(removedError)) : (true, null);
    }

    /// <summary>
    /// Sets the security code on the saved OpenPay card before it is charged.
    /// </summary>
    public async Task<(bool, string)> UpdateCvvCard(string cardId, string cvv)
    {
        var (hasCustomer, idCustomer, customerError) = await GetIdCustomer();
        if (!hasCustomer)
            return (false, customerError);

        var (updated, error) = await _openPayApi.UpdateCard(idCustomer, cardId, cvv);
        return (updated, updated ? null : error?.DescriptionCustomer);
    }

    /// <summary>
    /// On success the values are the charge's status (OpenpayStatus) and authorization code.
    /// </summary>
    public async Task<(bool, string, string, string)> GetInfCharge(string transactionId)
    {
        var (charge, error) = await _openPayApi.GetChargeById(transactionId);
        if (charge is null)
            return (false, null, null, error?.DescriptionCustomer);

        return (true, charge.Status, charge.Authorization, null);
    }

    /// <summary>
    /// A new 32-character session id for the device, as OpenPay's anti-fraud check takes it.
    /// </summary>
    public Task<string> GetDeviceSessionId() => Task.FromResult(Guid.NewGuid().ToString("N"));

    private async Task<(bool, string, string)> GetOrCreateCustomer()
    {
        var found = await GetIdCustomer();
        if (found.Item1)
            return found;

        var profile = UserSession is { } userSession ? await userSession.GetCompleteUserInfo() : null;
        if (string.IsNullOrEmpty(profile?.IdClient))
            return found;

        var (customer, error) = await _openPayApi.CreateCustomer(new CustomerOpenPay
        {
            Name = profile.FirstName,
            LastName = profile.LastNames,
            Email = profile.Email,
            PhoneNumber = profile.CellPhone,
            ExternalId = profile.IdClient,
            RequiresAccount = false
        });
        if (customer?.Id is null)
            return (false, null, error?.DescriptionCustomer);

        return (true, customer.Id, null);
    }

    private static string Message(ErrorRequestGartaTraFase2 error) => error?.Object?.ErrorDescription ?? error?.Message;
}
