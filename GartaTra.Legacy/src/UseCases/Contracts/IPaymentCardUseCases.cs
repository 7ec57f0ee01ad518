/*
 * Declares payment card use cases. Every method except GetDeviceSessionId returns a tuple led by a
 * success flag and ending in a string. TokenizeCard and CreateCard take raw card fields and return
 * a named pair holding the customer id and the card token.
 */
using GartaTra.Legacy.Models.GartaTraFase2;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GartaTra.Legacy.UseCases.Contracts;

public interface IPaymentCardUseCases
{
    Task<(bool, List<CardDetailGartaTraFase2>, string)> GetCards();
    Task<(bool, (string idCustomer, string tokenCard), string)> TokenizeCard(string holderName, string cardNumber, string expYear, string expMonth, string cvv);
    Task<(bool, (string idCustomer, string tokenCard), string)> CreateCard(string holderName, string cardNumber, string expYear, string expMonth, string cvv, string alias, bool tokenizeOnly);
    Task<(bool, string)> DeleteCard(string cardId);
    Task<(bool, string)> UpdateCvvCard(string cardId, string cvv);
    Task<(bool, string, string)> GetIdCustomer();
    Task<(bool, string, string, string)> GetInfCharge(string transactionId);
    Task<string> GetDeviceSessionId();
}
