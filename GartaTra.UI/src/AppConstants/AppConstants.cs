namespace GartaTra.UI.AppConstants
{
    /// <summary>
    /// App-wide constants, imported with using static; callers take no member of it yet.
    /// </summary>
    public static class AppConstants
    {
    }
}
