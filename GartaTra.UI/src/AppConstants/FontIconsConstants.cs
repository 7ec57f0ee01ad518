namespace GartaTra.UI.AppConstants
{
    /// <summary>
    /// Icon-font glyphs named by the state they announce.
    /// </summary>
    public static class FontIconsConstants
    {
        public const string SuccessMedium = IconFontCodesConstants.CheckCircleSolid;
    }
}
