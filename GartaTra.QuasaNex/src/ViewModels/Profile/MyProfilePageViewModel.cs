/*
 * Shows the signed-in user's profile, read again from the session use cases on each navigation to
 * the page, and opens the Monte card page. The profile read runs through the base class's
 * ExecuteTaskSafely with three flags whose meaning is defined there.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels.Profile;
using GartaTra.Domain.Models.Profile;

namespace GartaTra.QuasaNex.ViewModels.Profile;

/// <summary>
/// My information: the profile kept at sign-in, and the way to the Monte card.
/// </summary>
public partial class MyProfilePageViewModel : BasePageViewModel, IMyProfilePageViewModel
{
    private readonly IUserSessionUseCases _userSessionUseCases;

    [ObservableProperty]
    private UserProfile _userProfile;

    public override string ScreenName => "MI_INFORMACION";

    public MyProfilePageViewModel(IUserSessionUseCases userSessionUseCases,
        IAlertService alertService,
        ILoadingService loadingService,
        INavigationService navigationService) : base(alertService, loadingService, navigationService)
    {
        _userSessionUseCases = userSessionUseCases;
    }

    public override void OnNavigatedTo()
    {
        // The load is not awaited, so analytics is reported straight away and UserProfile is
        // filled in when the read finishes.
        ExecuteTaskSafely(async () => UserProfile = await _userSessionUseCases.GetCompleteUserInfo(), true, false, true);
        ReportAnalyticsTappedTab();
    }

    [RelayCommand]
    private Task GoToMyCardMonte() =>
        MainThread.InvokeOnMainThreadAsync(() => NavigationService.GoTo(PageType.MyCardMonte));
}
