/*
 * Carries the prepared payment request that the security-code page completes and submits.
 */
using GartaTra.Domain.Interfaces.ViewModels;
using GartaTra.Legacy.Services.Models;

namespace GartaTra.QuasaNex.ViewModels.Checkout;

public class CvvRequestParameters : IParameters
{
    public required ExecutePaymentTransactionRequest Request { get; set; }
}
