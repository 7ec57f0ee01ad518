using System.ComponentModel;
using System.Reflection;

namespace GartaTra.Domain.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The value's Description attribute, or its name where it has none (a value with no
        /// member gives its number).
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var name = value.ToString();
            return value.GetType().GetField(name)?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? name;
        }
    }
}
