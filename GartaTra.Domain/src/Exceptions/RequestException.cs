namespace GartaTra.Domain.Exceptions
{
    /// <summary>
    /// A request answered with a failed status; the message names the status, its reason and the
    /// path asked for.
    /// </summary>
    public class RequestException(int statusCode, string reasonPhrase, string path)
        : Exception($"{statusCode} {reasonPhrase}: {path}")
    {
    }
}
