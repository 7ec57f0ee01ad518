/*
 * Loads the member's credential number and membership start date when the page is navigated to,
 * and exposes them as observable properties for binding. OnNavigatedTo starts LoadProfile, which
 * makes two use-case calls in order inside the base class's ExecuteTaskSafely.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels.Profile;

namespace GartaTra.QuasaNex.ViewModels.Profile;

public partial class MyCardMontePageViewModel : BasePageViewModel, IMyCardMontePageViewModel
{

    #region - CampoPrivado -

    /// <summary>
    /// Stays empty unless the credential lookup succeeds with non-null data; MemberSince shows the
    /// current time until the profile loads.
    /// </summary>
    [ObservableProperty]
    private string _noCredential = string.Empty;

    // ░▒▓█► CAMPO: MIEMBRO DESDE ◄█▓▒░
    [ObservableProperty]
    private DateTime _memberSince = DateTime.Now;

    #endregion


    private readonly IUserSessionUseCases _userSessionUseCases;

    public MyCardMontePageViewModel(IUserSessionUseCases userSessionUseCases, INavigationService navigationService)
            : base(navigationService)
    {
        _userSessionUseCases = userSessionUseCases;
    }

    #region - Method -

    /// <summary>
    /// Carga el número de credencial y la fecha de membresía
    /// </summary>
    private async Task LoadProfile()
    {
        await ExecuteTaskSafely(async () =>
        {
            (var response, var data) = await _userSessionUseCases.GetNoCredential();
            // A failed response or null data both give an empty string.
            NoCredential = response && data is not null ? data : string.Empty;

            var profile = await _userSessionUseCases.GetCompleteUserInfo();            
            MemberSince = profile.MembershipInfo.MemberSince;

        }, false, false, false, null, null);
    }   

    #endregion

    #region - PublicMethod -

    public override void OnNavigatedTo()
    {     
        // The task is not awaited, so this returns before the profile data arrives.
        LoadProfile();
    }
   

    #endregion

}
