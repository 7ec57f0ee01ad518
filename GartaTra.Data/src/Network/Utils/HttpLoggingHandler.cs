using System;
using System.Diagnostics;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace GartaTra.Data.Network.Utils
{
    /// <summary>
    /// Sends through a plain HttpClientHandler and writes each request and its status to the debug
    /// log. Given a token function, it adds a fresh bearer token to every request that carries no
    /// token of its own.
    /// </summary>
    public class HttpLoggingHandler : DelegatingHandler
    {
        private readonly Func<Task<string>> _getToken;

        public HttpLoggingHandler(Func<Task<string>> getToken = null) : base(new HttpClientHandler())
        {
            _getToken = getToken;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var authorization = request.Headers.Authorization;
            if (_getToken != null && string.IsNullOrEmpty(authorization?.Parameter))
                request.Headers.Authorization = new AuthenticationHeaderValue(authorization?.Scheme ?? "Bearer", await _getToken());

            Debug.WriteLine($"{request.Method} {request.RequestUri}");
            var response = await base.SendAsync(request, cancellationToken);
            Debug.WriteLine($"{(int)response.StatusCode} {request.Method} {request.RequestUri}");
            return response;
        }
    }
}
