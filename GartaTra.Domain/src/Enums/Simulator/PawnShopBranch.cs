namespace GartaTra.Domain.Enums.Simulator
{
    /// <summary>
    /// Branch (ramo) of a pawned item, sent as guidBien in the appraisal. Cars are 4 and watches
    /// 5 (their sub-branches are 51 to 56); electronics, sent as 6, have no member here.
    /// </summary>
    public enum PawnShopBranch
    {
        Jewels = 1,
        Coins = 2,
        MotorVehicles = 4,
        Clockwatches = 5
    }
}
