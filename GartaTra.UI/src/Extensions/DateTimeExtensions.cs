/*
 * Truncates a DateTime to midnight of the same day, keeping its Kind.
 */
using System;

namespace GartaTra.UI.Extensions
{
    public static class DateTimeExtensions
    {
        public static DateTime RemoveTime(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, date.Kind);
        }
    }
}
