using GartaTra.Domain.Models.Network.Response;

namespace GartaTra.Domain.Models.Groups
{
    /// <summary>
    /// A pawn's movements under one payment deadline, the header the group shows.
    /// </summary>
    public class MovementsGroup(string formatPaymentDeadLine, IEnumerable<MovementPawnDetailResponse> movements)
        : List<MovementPawnDetailResponse>(movements)
    {
        public string FormatPaymentDeadLine { get; } = formatPaymentDeadLine;
    }
}
