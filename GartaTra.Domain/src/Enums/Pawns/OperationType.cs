using System.ComponentModel;

namespace GartaTra.Domain.Enums.Pawns
{
    /// <summary>
    /// The operation a receipt records. The values are the operation ids the pawn service sends
    /// (the same ids as the legacy PaymentTransaction); the descriptions are shown on receipts.
    /// </summary>
    public enum OperationType
    {
        [Description("Retiro")]
        Withdrawal = 0,
        [Description("Desempeño Oxxo")]
        OxxoDischarge = 6,
        [Description("Refrendo")]
        Endorsement = 8,
        [Description("Abono")]
        Payment = 116,
        [Description("Desempeño")]
        Discharge = 148,
        [Description("Refrendo Extemporáneo")]
        ExtemporaneousEndorsement = 198
    }
}
