namespace GartaTra.Domain.Enums.Simulator
{
    /// <summary>
    /// Contract an appraisal is asked for; the name is sent as tipoContrato. Jewels, coins and
    /// watches use Refrendo and Empenio, cars LoanCaptation and Credit.
    /// </summary>
    public enum ContractType
    {
        Refrendo,
        Empenio,
        LoanCaptation,
        Credit
    }
}
