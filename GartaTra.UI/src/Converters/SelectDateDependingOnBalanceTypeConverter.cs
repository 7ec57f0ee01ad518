using System;
using System.Globalization;
using Microsoft.Maui.Controls;
using GartaTra.Domain.Enums.Pawns;
using GartaTra.Legacy.Models;

namespace GartaTra.UI.Converters
{
    /// <summary>
    /// Converter for select date depending on balance type.
    /// </summary>
    public class SelectDateDependingOnBalanceTypeConverter : IValueConverter
    {
        /// <summary>
        /// Convert method that convert partida model into string of depending on balance type.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <param name="targetType">Target type to forward.</param>
        /// <param name="parameter">Parameter helper.</param>
        /// <param name="culture">Culture info helper.</param>
        /// <returns>String of the due date.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is PartidasModel partida)
            {
                // Debt and repayment rows show the due date, Hab shows the sale date, ArtSold the
                // due date, and Excess the start date; other types show nothing.
                return partida.Type switch
                {
                    BalanceType.Deb => FormatDate("Vence el", partida.DueDate),
                    BalanceType.Repayment => FormatDate("Vence el", partida.DueDate),
                    BalanceType.Hab => FormatDate("Venció el", partida.ToSellDate),
                    BalanceType.ArtSold => FormatDate("Venció el", partida.DueDate),
                    BalanceType.Excess => partida.Excess == null ? "" : FormatDate("Vigente desde el", partida.Excess!.StartDate),
                    _ => ""
                };
            }
            // Any value other than PartidasModel produces an empty label.
            return "";
        }

        /// <summary>
        /// A null date yields an empty string rather than the label alone.
        /// </summary>
        private string FormatDate(string text, DateTime? date)
        {
            if (date == null)
            {
                return "";
            }
            // Dates use a fixed day/month/year pattern, independent of the current culture.
            return $"{text} {date:dd/MM/yyyy}";
        }

        /// <summary>
        /// Convert back method.
        /// </summary>
        /// <param name="value">Value to convert back.</param>
        /// <param name="targetType">Target type to forward back.</param>
        /// <param name="parameter">Parameter helper.</param>
        /// <param name="culture">Culture info helper.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
