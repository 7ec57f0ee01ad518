namespace GartaTra.QuasaNex.ViewModels.Checkout;

/// <summary>
/// One pawn paid with an OXXO reference, as its row shows it: the ticket, its description, the
/// operation and its amount; IsLast drops the row's separator.
/// </summary>
public class PawnPaymentOxxo
{
    public string Folio { get; set; }
    public string Description { get; set; }
    public string Operation { get; set; }
    public decimal Amount { get; set; }
    public bool IsLast { get; set; }
}
