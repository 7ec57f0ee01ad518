using GartaTra.Domain.Interfaces.ViewModels;

namespace GartaTra.Domain.Parameters
{
    /// <summary>
    /// Navigation parameters given as named values; the receiving view model casts each value to
    /// the type it expects.
    /// </summary>
    public class BaseParameter : IParameters
    {
        public Dictionary<string, object> Parameters { get; set; } = new();
    }
}
