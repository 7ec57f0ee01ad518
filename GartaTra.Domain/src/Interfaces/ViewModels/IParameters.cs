namespace GartaTra.Domain.Interfaces.ViewModels
{
    /// <summary>
    /// What a page is given when it is navigated to; each view model reads the kind it expects.
    /// </summary>
    public interface IParameters
    {
    }
}
