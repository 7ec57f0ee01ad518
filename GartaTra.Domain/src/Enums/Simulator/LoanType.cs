namespace GartaTra.Domain.Enums.Simulator
{
    /// <summary>
    /// Kind of car loan offer, chosen with the scheme's selector (0 is LoanCaptation).
    /// </summary>
    public enum LoanType
    {
        LoanCaptation,
        CreditSale
    }
}
