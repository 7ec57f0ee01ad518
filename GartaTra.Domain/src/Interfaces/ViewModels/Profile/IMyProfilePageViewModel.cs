using CommunityToolkit.Mvvm.Input;

namespace GartaTra.Domain.Interfaces.ViewModels.Profile
{
    /// <summary>
    /// My profile information and the way to the Monte card.
    /// </summary>
    public interface IMyProfilePageViewModel
    {
        IAsyncRelayCommand GoToMyCardMonteCommand { get; }
    }
}
