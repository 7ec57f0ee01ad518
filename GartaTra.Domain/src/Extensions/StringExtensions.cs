using System.Globalization;

namespace GartaTra.Domain.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Capitalizes each word and lowers the rest, e.g. "ANA RUIZ" gives "Ana Ruiz".
        /// </summary>
        public static string ToTitleCase(this string value) =>
            CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value.ToLower());
    }
}
