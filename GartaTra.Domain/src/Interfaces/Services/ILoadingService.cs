namespace GartaTra.Domain.Interfaces.Services
{
    /// <summary>
    /// Shows the loading popup; disposing the result of Show hides it.
    /// </summary>
    public interface ILoadingService : IDisposable
    {
        Task<IDisposable> Show();
    }
}
