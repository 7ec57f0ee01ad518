using System.Diagnostics;
using System.Net.Http.Headers;

namespace GartaTra.Legacy.Services.Utils
{
    /// <summary>
    /// Sends through a plain HttpClientHandler and writes each request and its status to the debug
    /// log. Given a token factory, it completes an Authorization header that names only its scheme
    /// ("Authorization: Bearer" on the interface) with a fresh token on every request.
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
            if (_getToken != null && authorization != null && string.IsNullOrEmpty(authorization.Parameter))
                request.Headers.Authorization = new AuthenticationHeaderValue(authorization.Scheme, await _getToken());

            Debug.WriteLine($"{request.Method} {request.RequestUri}");
            var response = await base.SendAsync(request, cancellationToken);
            Debug.WriteLine($"{(int)response.StatusCode} {request.Method} {request.RequestUri}");
            return response;
        }
    }
}
