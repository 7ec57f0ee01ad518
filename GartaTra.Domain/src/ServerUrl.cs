namespace GartaTra.Domain
{
    /// <summary>
    /// Points the app's fixed server URLs at another server: where the environment variable
    /// GARTATRA_SERVER is set (for example http://127.0.0.1:5080), its scheme, host and port
    /// replace those of the URL; unset, the URL stands as the code names it.
    /// </summary>
    public static class ServerUrl
    {
        public const string Variable = "GARTATRA_SERVER";

        public static string Of(string url)
        {
            var server = Environment.GetEnvironmentVariable(Variable);
            if (string.IsNullOrWhiteSpace(server) || !Uri.TryCreate(url, UriKind.Absolute, out var uri))
                return url;
            var rest = url.Substring(url.IndexOf("://", StringComparison.Ordinal) + 3);
            var slash = rest.IndexOf('/');
            return server.TrimEnd('/') + (slash < 0 ? "" : rest.Substring(slash));
        }
    }
}
