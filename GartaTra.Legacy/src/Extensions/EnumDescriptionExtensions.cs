using System.ComponentModel;
using System.Reflection;

namespace GartaTra.Legacy.Extensions
{
    public static partial class EnumExtensions
    {
        /// <summary>
        /// The member's [Description] text, or its name when it has none; e.g.
        /// PaymentTransaction.Discharge gives "Desempeño".
        /// </summary>
        public static string GetDescription(this Enum value) =>
            value.GetType().GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
    }
}
