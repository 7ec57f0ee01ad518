namespace GartaTra.Domain.Interfaces.ViewModels.PaymentReceipts
{
    /// <summary>
    /// Payment receipts list.
    /// </summary>
    public interface IPaymentReceiptsPageViewModel
    {
    }
}
