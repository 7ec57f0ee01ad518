namespace GartaTra.Domain.Enums.Pawns
{
    /// <summary>
    /// The kind of a pawn ticket or balance line. Active, Due and Expired are also the ticket
    /// lists the dashboard counts.
    /// </summary>
    public enum BalanceType
    {
        Active,
        Due,
        Expired,
        ToExpire,
        ExtemporaneousEndorsement,
        Merchant,
        Excess,
        Promotion,
        Deb,
        Repayment,
        Hab,
        ArtSold,
        Abono,
        Interes,
        PagoAlmacenaje
    }
}
