namespace GartaTra.Domain.Enums.Storage
{
    /// <summary>
    /// The pawn lists loaded for the dashboard; each name is a Preferences flag.
    /// </summary>
    public enum TypeLoadPawns
    {
        Active,
        Due,
        Expired
    }
}
