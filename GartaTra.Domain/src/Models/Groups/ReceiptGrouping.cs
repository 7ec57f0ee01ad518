using GartaTra.Domain.Models.Pawns;

namespace GartaTra.Domain.Models.Groups
{
    /// <summary>
    /// The receipts of one month, under the date the group shows.
    /// </summary>
    public class ReceiptGrouping(string date, IEnumerable<Receipt> receipts) : List<Receipt>(receipts)
    {
        public string Date { get; } = date;
    }
}
