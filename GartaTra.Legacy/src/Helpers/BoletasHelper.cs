namespace GartaTra.Legacy.Helpers
{
    public static class BoletasHelper
    {
        /// <summary>
        /// Obtiene los dias habiles
        /// </summary>
        /// <param name="dtmCurrent">Fecha inicial</param>
        /// <param name="dtmFinishDate">Fecha final a buscar</param>
        /// <returns></returns>
        public static int GetWorkingDays(this DateTime dtmCurrent, DateTime dtmFinishDate) =>
            Enumerable.Range(0, 1 + (dtmFinishDate - dtmCurrent).Days)
                .Count(intDay => !IsWeekend(dtmCurrent.AddDays(intDay)));

        /// <summary>
        /// Only Saturday and Sunday count as non-working; holidays are not excluded.
        /// </summary>
        internal static bool IsWeekend(DateTime currentDate) =>
            currentDate.DayOfWeek == DayOfWeek.Saturday ||
           currentDate.DayOfWeek == DayOfWeek.Sunday;
    }
}
