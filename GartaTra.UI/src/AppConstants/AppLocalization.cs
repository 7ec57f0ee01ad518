namespace GartaTra.UI.AppConstants
{
    /// <summary>
    /// Localization constants, imported with using static; callers take no member of it yet.
    /// </summary>
    public static class AppLocalization
    {
    }
}
