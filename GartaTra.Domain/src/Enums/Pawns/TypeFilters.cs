using System.ComponentModel;

namespace GartaTra.Domain.Enums.Pawns
{
    /// <summary>
    /// The filters of the pawns tab; each description is the route of its tab under PawnsTab.
    /// </summary>
    public enum TypeFilters
    {
        [Description("Active")]
        Active,
        [Description("ToExpired")]
        Due,
        [Description("Expired")]
        Expired,
        /// <summary>
        /// The valid tickets the checkout sends the user back to: the active tab.
        /// </summary>
        [Description("Active")]
        Valid
    }
}
