namespace GartaTra.UI.AppConstants
{
    /// <summary>
    /// Icon-font glyphs named by what they show in the simulator tabs and modals.
    /// </summary>
    public static class Icons
    {
        public const string Car = IconFontCodesConstants.CarOutline;

        public const string Coin = IconFontCodesConstants.CurrencyOutline;

        public const string Diamond = IconFontCodesConstants.Jewel;

        public const string Electronics = IconFontCodesConstants.Electronics;

        public const string Watch = IconFontCodesConstants.WatchOutline;

        public const string workingTime = IconFontCodesConstants.ClockOutline;
    }
}
