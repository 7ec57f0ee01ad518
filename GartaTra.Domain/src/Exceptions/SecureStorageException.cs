namespace GartaTra.Domain.Exceptions
{
    /// <summary>
    /// Secure storage could not be read or written.
    /// </summary>
    public class SecureStorageException(string message) : Exception(message)
    {
    }
}
