namespace GartaTra.UI.AppConstants
{
    /// <summary>
    /// Icon-font glyphs used by the payment card templates.
    /// </summary>
    public static class IconsFont
    {
        public const string CirculOkFill = IconFontCodesConstants.CheckCircleSolid;
    }
}
