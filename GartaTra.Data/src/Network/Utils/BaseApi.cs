using System;
using System.Net.Http;
using System.Threading.Tasks;
using GartaTra.Domain;
using Newtonsoft.Json;

namespace GartaTra.Data.Network.Utils
{
    /// <summary>
    /// Base of the Refit-backed clients: Definitions is the Refit client the subclass builds, and
    /// ExecuteRequest turns its reply into a (result, error) pair.
    /// </summary>
    public abstract class BaseApi<T> where T : class
    {
        private T _definitions;

        /// <summary>
        /// Each call made through it waits ValueTimeOut() seconds at most and is sent again up to
        /// ValueRetryCount() times when it fails, times out or gets a 5xx reply.
        /// </summary>
        protected T Definitions
        {
            get => _definitions;
            set => _definitions = value == null ? null : Retrying<T>.Around(value, ValueRetryCount(), TimeSpan.FromSeconds(ValueTimeOut()));
        }

        protected abstract string UrlBase();

        protected abstract int ValueRetryCount();

        protected abstract int ValueTimeOut();

        /// <summary>
        /// A 2xx reply gives its body as TResult (default when the body is empty); any other status
        /// gives its body as TError, or an empty TError when the body does not read as one, so the
        /// error is never null on failure. Transport failures are thrown.
        /// </summary>
        protected async Task<(TResult, TError)> ExecuteRequest<TResult, TError>(Task<HttpResponseMessage> request) where TError : new()
        {
            using var response = await request;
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
