/*
 * Validates the e-mail live as it is typed and again on submit, then asks the API manager to start
 * the reset. When the reset starts, the trimmed e-mail and the last digits of the phone go to step
 * 2.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Account;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.QuasaNex.Resources.Strings;

namespace GartaTra.QuasaNex.ViewModels.Account;

/// <summary>
/// Password recovery, step 1: asks for the reset of the e-mail's account; the service texts a
/// verification code to the account's phone.
/// </summary>
public partial class PwdRecoverStep1ViewModel : BasePageViewModel, IPwdRecoverStep1ViewModel
{
    [ObservableProperty]
    private string _email = string.Empty;

    [ObservableProperty]
    private bool _isValid = true;

    public PwdRecoverStep1ViewModel(IAlertService alertService,
        ILoadingService loadingService,
        INavigationService navigationService) : base(alertService, loadingService, navigationService)
    {
    }

    /// <summary>
    /// IsValid starts true, so an untouched, empty entry shows no error until the user types.
    /// </summary>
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
        // The service answers code "0" when the reset was started.
        if (resetError is not null || reset is null || reset.Respuesta?.Codigo is { } code && code != "0")
        {
            // The alert uses the request's error first, then the service's own message, then the
            // generic text. A reply whose Respuesta or Codigo is null passes the check above, so
            // only an error, a null reply or a code other than "0" stops here.
            HandleAlertError(resetError?.Description ?? reset?.Respuesta?.Mensaje ?? AppResources.GenericAlertMessage);
            return;
        }

        await MainThread.InvokeOnMainThreadAsync(() => NavigationService.GoTo(PageType.PasswordRecoverStep2,
            new PasswordRecoveryParameters { Email = email, PhoneEnding = reset.Telefono?.UltimosDigitos }));
    });
}
