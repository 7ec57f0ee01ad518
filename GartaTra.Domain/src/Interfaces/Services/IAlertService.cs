namespace GartaTra.Domain.Interfaces.Services
{
    /// <summary>
    /// Shows alerts and snack bars inside Content, the page's layout the alert is placed in.
    /// </summary>
    public interface IAlertService : IDisposable
    {
        View Content { get; set; }

        Task ShowAlertError(string title, string message);

        Task ShowSnack(string message);
    }
}
