namespace GartaTra.Domain.Interfaces.DependencyServices.Firebase
{
    /// <summary>
    /// Analytics events.
    /// </summary>
    public interface IFirebaseAnalyticsService
    {
        /// <summary>
        /// Logs the event with one parameter, parameterName, holding a list of items, each a set of
        /// named values.
        /// </summary>
        void LogEvent(string eventName, string parameterName, Dictionary<string, object>[] items);
    }
}
