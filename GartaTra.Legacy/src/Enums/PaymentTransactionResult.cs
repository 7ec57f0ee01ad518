/*
 * Outcomes of a payment attempt, numbered 0 through 4.
 */
namespace GartaTra.Legacy.Enums
{
    public enum PaymentTransactionResult
    {
        SuccessfulPayment = 0,
        ErrorOnPayment = 1,
        PaymentPending = 2,
        PaymentRejected = 3,
        PaymentBayonet = 4
    }
}
