/*
 * Runs the code step of password recovery, using the email and phone ending passed in by the
 * previous page. A 60-second countdown starts on arrival and again after each resent code. While
 * it runs, RequestCodeEnabled is true, RemainTimeText shows the time left and the resend command
 * is disabled. Resending looks up the phone and credential for the email, generates a code and
 * texts it, stopping with an alert at the first call that fails. A valid typed code opens step 3
 * with the email and that code.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels;
using GartaTra.Domain.Interfaces.ViewModels.Account;
using GartaTra.Legacy.UseCases.Contracts;
using GartaTra.QuasaNex.Helpers;
using GartaTra.QuasaNex.Resources.Strings;

namespace GartaTra.QuasaNex.ViewModels.Account;

/// <summary>
/// Password recovery, step 2: the 5-digit code texted to the customer. A new code, generated for
/// the customer's phone and Monte card, can be asked for once the countdown after each one ends.
/// </summary>
public partial class PwdRecoverStep2ViewModel : BasePageViewModel, IPwdRecoverStep2ViewModel
{
    /// <summary>
    /// Length of each countdown; a new code can be asked for only after it ends.
    /// </summary>
    private const int SecondsBetweenCodes = 60;

    private readonly IPasswordUseCases _passwordUseCases;
    /// <summary>
    /// Set from the navigation parameters; while it is null the resend command does nothing and
    /// validation shows an alert.
    /// </summary>
    private PasswordRecoveryParameters _recovery;

    [ObservableProperty]
    private string _description = string.Empty;

    [ObservableProperty]
    private string _code = string.Empty;

    /// <summary>
    /// True while the countdown to the next code runs; the page then shows the time left.
    /// </summary>
    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(RequestNewCodeCommand))]
    private bool _requestCodeEnabled;

    /// <summary>
    /// Time left as mm:ss, e.g. "00:42"; set to empty when the countdown ends.
    /// </summary>
    [ObservableProperty]
    private string _remainTimeText = string.Empty;

    public string DescriptionResendCode => "Podrás solicitar un nuevo código en";

    public PwdRecoverStep2ViewModel(IPasswordUseCases passwordUseCases,
        IAlertService alertService,
        ILoadingService loadingService,
        INavigationService navigationService) : base(alertService, loadingService, navigationService)
    {
        _passwordUseCases = passwordUseCases;
    }

    public override void OnApplyFirstParameters(IParameters parameters)
    {
        base.OnApplyFirstParameters(parameters);

        // Parameters of another type leave _recovery null and start no countdown.
        if (parameters is PasswordRecoveryParameters recovery)
        {
            _recovery = recovery;
            Description = $"Ingresa el código de 5 dígitos que enviamos a tu celular con terminación {recovery.PhoneEnding}.";
            // The first code went out with step 1's request.
            StartCountdown();
        }
    }

    /// <summary>
    /// Finds the customer's phone and Monte card, has a code generated for them and texts it.
    /// </summary>
    private async Task<bool> SendCode(string email)
    {
        var (found, phone, noCredential, findError) = await _passwordUseCases.GetPhoneAndNoCredential(email);
        // Each of the three calls runs only if the previous one succeeded; a false result makes
        // RequestNewCode skip the new countdown.
        if (!found)
        {
            HandleAlertError(findError ?? AppResources.GenericAlertMessage);
            return false;
        }

        var (generated, code, generateError) = await _passwordUseCases.GenerateNewCode(noCredential, phone);
        if (!generated)
        {
            HandleAlertError(generateError ?? AppResources.GenericAlertMessage);
            return false;
        }

        var (sent, sendError) = await _passwordUseCases.SendNewSms(code, phone, true);
        if (!sent)
            HandleAlertError(sendError ?? AppResources.GenericAlertMessage);
        return sent;
    }

    private void StartCountdown()
    {
        RequestCodeEnabled = true;
        var ends = DateTime.UtcNow.AddSeconds(SecondsBetweenCodes);
        // The callback's return value decides whether the timer keeps ticking, so it stops on the
        // first tick past the end. E.g. a tick 17.4 s after the start leaves 42.6 s, shown as
        // "00:42".
        Application.Current?.Dispatcher.StartTimer(TimeSpan.FromSeconds(1), () =>
        {
            var left = ends - DateTime.UtcNow;
            RequestCodeEnabled = left > TimeSpan.Zero;
            RemainTimeText = RequestCodeEnabled ? left.ToString(@"mm\:ss") : string.Empty;
            return RequestCodeEnabled;
        });
    }

    /// <summary>
    /// RequestCodeEnabled's change notification re-evaluates this, so the button comes back when
    /// the timer's last tick sets it false.
    /// </summary>
    private bool CanRequestNewCode() => !RequestCodeEnabled;

    [RelayCommand(CanExecute = nameof(CanRequestNewCode))]
    private Task RequestNewCode() => ExecuteTaskSafely(async () =>
    {
        if (_recovery is null)
            return;

        // StartCountdown changes bound properties and the command's state, so it runs on the main
        // thread.
        if (await SendCode(_recovery.Email))
            await MainThread.InvokeOnMainThreadAsync(StartCountdown);
    });

    [RelayCommand]
    private Task CallToSupport() => ContactHelper.CallPhone(AppResources.PhoneOne);

    [RelayCommand]
    private Task ValidateCode() => ExecuteTaskSafely(async () =>
    {
        // Rejects anything but exactly five ASCII digits before the service is called, e.g. "1234"
        // or "12a45"; a null Code fails the length test too.
        if (_recovery is null || Code?.Length != 5 || !Code.All(char.IsAsciiDigit))
        {
            HandleAlertError("Ingresa los 5 dígitos del código que recibiste.");
            return;
        }

        var (valid, error) = await _passwordUseCases.ValidateCode(Code);
        if (!valid)
        {
            HandleAlertError(error ?? "El código no es válido.");
            return;
        }

        await MainThread.InvokeOnMainThreadAsync(() => NavigationService.GoTo(PageType.PasswordRecoverStep3,
            new PasswordRecoveryParameters { Email = _recovery.Email, Code = Code }));
    });
}
