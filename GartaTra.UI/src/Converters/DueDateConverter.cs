using System;
using System.Globalization;
using GartaTra.UI.Extensions;
using GartaTra.UI.Resources.Strings;

namespace GartaTra.UI.Converters
{
    /// <summary>
    /// Converter class for due date.
    /// </summary>
    public class DueDateConverter : BaseConverter
    {
        /// <summary>
        /// Convert method that convert date time value into text of due date.
        /// </summary>
        /// <param name="value">Value that define date time.</param>
        /// <param name="targetType">Target type to forward.</param>
        /// <param name="parameter">Parameter helper.</param>
        /// <param name="culture">Culture info helper.</param>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime dueDate)
            {
                // Both dates drop the time part so the difference counts whole calendar days, not
                // elapsed hours.
                var dtNow = DateTime.Now.RemoveTime();
                var days = (dueDate.RemoveTime() - dtNow).Days;
                // A past due date shows the overdue text.
                if (days < 0)
                {
                    return AppStrings.OutPaymentLimit;
                }
                else if (days == 0)
                {
                    return AppStrings.PawnExpireNowText;
                }
                else if (days > 1)
                {
                    // Two or more days insert the count; for example due in 3 days formats the
                    // string with 3.
                    return string.Format(AppStrings.PawnExpireText2, days);
                }
                else
                {
                    // Exactly one day left uses the singular text.
                    return AppStrings.PawnExpireText;
                }
            }

            // Null or non-DateTime values show nothing.
            return string.Empty;
        }
    }
}
