using System.ComponentModel;

namespace GartaTra.Domain.Enums.Simulator
{
    /// <summary>
    /// Electronics categories, in the order of the category tabs, whose index is cast to this
    /// enum. The description must equal the category's description in the App_Exp_Prend_SubRamos
    /// catalog; lower-cased, it is the article the branch finder is asked for.
    /// </summary>
    public enum ElectronicsType
    {
        [Description("Pantallas")]
        Screens,

        [Description("Laptops")]
        Laptops,

        [Description("Consolas")]
        Consoles,

        [Description("Celulares")]
        Phones,

        [Description("Tablets")]
        Tablets
    }
}
