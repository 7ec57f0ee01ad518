namespace GartaTra.Domain.Interfaces.ViewModels.Profile
{
    /// <summary>
    /// My Monte card: the credential number and membership date.
    /// </summary>
    public interface IMyCardMontePageViewModel
    {
        string NoCredential { get; }

        DateTime MemberSince { get; }
    }
}
