namespace GartaTra.Domain.Interfaces.DependencyServices.Firebase
{
    /// <summary>
    /// Crash reporting.
    /// </summary>
    public interface IFirebaseCrashReporting
    {
        /// <summary>
        /// Records a handled exception.
        /// </summary>
        void Report(Exception exception);
    }
}
