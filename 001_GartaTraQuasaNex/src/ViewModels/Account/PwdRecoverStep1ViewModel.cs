using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Account;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.Legacy.UseCases.Contracts;
using GartaTra.QuasaNex.Resources.Strings;

namespace GartaTra.QuasaNex.ViewModels.Account;

/// <summary>
/// Password recovery, step 1: asks for the reset of the e-mail's account, finds the customer's
/// phone and Monte card, and texts them a verification code.
/// </summary>
public partial class PwdRecoverStep1ViewModel : BasePageViewModel, IPwdRecoverStep1ViewModel
{
    private readonly IPasswordUseCases _passwordUseCases;

    [ObservableProperty]
    private string _email = string.Empty;

    [ObservableProperty]
    private bool _isValid = true;

    public PwdRecoverStep1ViewModel(IPasswordUseCases passwordUseCases,
        IAlertService alertService,
        ILoadingService loadingService,
        INavigationService navigationService) : base(alertService, loadingService, navigationService)
    {
        _passwordUseCases = passwordUseCases;
    }

    partial void OnEmailChanged(string value) => IsValid = new EmailRule().Check(value);

    [RelayCommand]
    private Task PwdRecover() => ExecuteTaskSafely(async () =>
    {
        if (!new EmailRule().Check(Email))
        {
            IsValid = false;
            HandleAlertError(LoginPageViewModel.InvalidEmailMessage);
            return;
        }

        var email = Email.Trim();
        var (reset, resetError) = await DependencyService.Get<IApiManager>().PasswordRecoveryStep1(email);
        if (resetError is not null || reset is null)
        {
            HandleAlertError(resetError?.Description ?? AppResources.GenericAlertMessage);
            return;
        }

        var (found, phone, noCredential, findError) = await _passwordUseCases.GetPhoneAndNoCredential(email);
        if (!found)
        {
            HandleAlertError(findError ?? AppResources.GenericAlertMessage);
            return;
        }

        if (!await PwdRecoverStep2ViewModel.SendCode(_passwordUseCases, phone, noCredential, HandleAlertError))
            return;

        await MainThread.InvokeOnMainThreadAsync(() => NavigationService.GoTo(PageType.PasswordRecoverStep2,
            new PasswordRecoveryParameters { Email = email, Phone = phone, NoCredential = noCredential }));
    });
}
