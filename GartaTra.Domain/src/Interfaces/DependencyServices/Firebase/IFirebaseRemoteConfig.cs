namespace GartaTra.Domain.Interfaces.DependencyServices.Firebase
{
    /// <summary>
    /// Remote config: each setting is a JSON value stored under a key, by convention the name of
    /// the model class it is read into.
    /// </summary>
    public interface IFirebaseRemoteConfig
    {
        /// <summary>
        /// Fetches the values (unless the last fetch is newer than minimumFetchInterval), activates
        /// them and reads the key's JSON into T; a missing key gives default(T).
        /// </summary>
        Task<T> FetchActivateAndGetAsync<T>(string key, TimeSpan? minimumFetchInterval = null);
    }
}
