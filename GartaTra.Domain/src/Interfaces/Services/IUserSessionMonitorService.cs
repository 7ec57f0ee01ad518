namespace GartaTra.Domain.Interfaces.Services
{
    /// <summary>
    /// Watches the signed-in user's session.
    /// </summary>
    public interface IUserSessionMonitorService
    {
    }
}
