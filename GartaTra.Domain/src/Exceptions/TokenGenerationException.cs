namespace GartaTra.Domain.Exceptions
{
    /// <summary>
    /// An access token could not be obtained.
    /// </summary>
    public class TokenGenerationException(string message) : Exception(message)
    {
    }
}
