using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Utils
{
    /// <summary>
    /// Base of the Refit-backed clients: Definitions is the Refit client the subclass builds, and
    /// ExecuteRequest turns its raw reply into a (result, error) pair.
    /// </summary>
    public abstract class BaseApi<T>
    {
        protected T Definitions { get; set; }

        protected abstract string UrlBase();

        /// <summary>
        /// Declared for the subclasses that set it. A request reaches ExecuteRequest already sent,
        /// so it is not repeated here.
        /// </summary>
        protected abstract int ValueRetryCount();

        /// <summary>
        /// Seconds ExecuteRequest waits for a reply before giving up with a TimeoutException.
        /// </summary>
        protected abstract int ValueTimeOut();

        /// <summary>
        /// A 2xx reply gives its body as TResult (default when the body is empty); any other status
        /// gives its body as TError, or an empty TError when the body does not read as one, so an
        /// error is never null on failure. Transport failures are thrown.
        /// </summary>
        protected async Task<(TResult, TError)> ExecuteRequest<TResult, TError>(Task<HttpResponseMessage> request) where TError : new()
        {
            using var response = await request.WaitAsync(TimeSpan.FromSeconds(ValueTimeOut()));
            var body = response.Content == null ? null : await response.Content.ReadAsStringAsync();

            if (response.IsSuccessStatusCode)
                return (string.IsNullOrWhiteSpace(body) ? default : JsonConvert.DeserializeObject<TResult>(body), default);

            TError error = default;
            try
            {
                error = string.IsNullOrWhiteSpace(body) ? default : JsonConvert.DeserializeObject<TError>(body);
            }
            catch (JsonException)
            {
            }

            return (default, error ?? new TError());
        }
    }
}
