using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels.Account;
using GartaTra.Domain.Models.Firebase.RemoteConfig.Modals;
using GartaTra.QuasaNex.Helpers;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.QuasaNex.Services;
using GartaTra.QuasaNex.Views.Account.Modals;
using GartaTra.Validation;
using GartaTra.Validation.Extensions;

namespace GartaTra.QuasaNex.ViewModels.Account;

/// <summary>
/// Sign-in: checks the e-mail and password with Cognito, loads the customer's session and opens
/// the home tab; the switch remembers the e-mail for the next sign-in.
/// </summary>
public partial class LoginPageViewModel : BasePageViewModel, ILoginPageViewModel
{
    private readonly IAuthenticationUseCases _authenticationUseCases;
    private readonly IUserSessionUseCases _userSessionUseCases;

    [ObservableProperty]
    private Validatable<string> _email;

    [ObservableProperty]
    private Validatable<string> _password;

    /// <summary>
    /// The remember-e-mail switch; while on, the e-mail entry is read-only.
    /// </summary>
    [ObservableProperty]
    private bool _isReadOnlyEmail;

    public string VersionName => $"Versión {AppInfo.Current.VersionString} ({AppInfo.Current.BuildString})";

    public override string ScreenName => "LOGIN";

    internal const string InvalidEmailMessage = "Ingresa un correo electrónico válido.";

    public LoginPageViewModel(IAuthenticationUseCases authenticationUseCases,
        IUserSessionUseCases userSessionUseCases,
        IAlertService alertService,
        ILoadingService loadingService,
        INavigationService navigationService) : base(alertService, loadingService, navigationService)
    {
        _authenticationUseCases = authenticationUseCases;
        _userSessionUseCases = userSessionUseCases;

        Email = Validator.Build<string>().IsRequired(InvalidEmailMessage);
        Email.Validations.Add(new EmailRule { ValidationMessage = InvalidEmailMessage });
        // Each change is checked at once, so the remember switch follows the e-mail's validity.
        Email.PropertyChanged += (_, args) =>
        {
            if (args.PropertyName == nameof(Validatable<string>.Value))
                Email.Validate();
        };

        Password = Validator.Build<string>().IsRequired("Ingresa tu contraseña.");
    }

    public override void OnNavigatedTo()
    {
        LoadRememberedEmail();
        ShowOnboarding();
    }

    private static bool _onboardingShown;

    /// <summary>
    /// Nothing else opens OnboardingModal. Its slides are among the texts that announce a
    /// new version (NewVersionNotificationRemoteConfig), so it shows once, on the first start after
    /// an update; a first install gets no version notice, as in AppUpdateCheckerService.
    /// </summary>
    private Task ShowOnboarding()
    {
        var versionTracking = VersionTracking.Default;
        if (_onboardingShown || !versionTracking.IsFirstLaunchForCurrentVersion || versionTracking.IsFirstLaunchEver)
            return Task.CompletedTask;
        _onboardingShown = true;
        return MainThread.InvokeOnMainThreadAsync(() => NavigationService.ShowPopup(new OnboardingModal()));
    }

    private Task LoadRememberedEmail() => ExecuteTaskSafely(async () =>
    {
        var (success, email) = await _userSessionUseCases.GetRememberedEmailAddress();
        if (success && !string.IsNullOrEmpty(email))
        {
            Email.Value = email;
            IsReadOnlyEmail = true;
        }
    }, false, false, false);

    /// <summary>
    /// Turning the switch off forgets the remembered e-mail; turning it on keeps the e-mail once
    /// the sign-in succeeds.
    /// </summary>
    partial void OnIsReadOnlyEmailChanged(bool value)
    {
        if (!value)
            _userSessionUseCases.RemoveRememberedEmailAddress();
    }

    [RelayCommand]
    private void CleanEntryEmail()
    {
        if (!IsReadOnlyEmail)
            Email.Value = string.Empty;
    }

    [RelayCommand]
    private Task AuthenticateUser() => ExecuteTaskSafely(async () =>
    {
        if (!Email.Validate() || !Password.Validate())
        {
            HandleAlertError(Email.Error ?? Password.Error);
            return;
        }

        var email = Email.Value.Trim();
        var (authenticated, session, authenticationError) = await _authenticationUseCases.AuthenticateUser(email, Password.Value);
        if (!authenticated)
        {
            HandleAlertError(authenticationError ?? AppResources.GenericAlertMessage);
            return;
        }

        var (started, sessionError) = await _userSessionUseCases.StartSession(email, session);
        if (!started)
        {
            HandleAlertError(sessionError ?? AppResources.GenericAlertMessage);
            return;
        }

        if (IsReadOnlyEmail)
            await _userSessionUseCases.SaveRememberedEmailAddress(email);

        // A new session loads its pawns, notifications and cart from scratch.
        _userSessionUseCases.CleanStartLoadSession();
        _userSessionUseCases.CleanLoadedPawns();

        ReportAnalytics("login", new Dictionary<string, object>
        {
            { "platform", DeviceInfo.Platform.ToString() },
            { "screen_name", ScreenName },
        });

        Password.Value = string.Empty;
        await MainThread.InvokeOnMainThreadAsync(() => NavigationService.GoTo(PageType.Home));
    });

    [RelayCommand]
    private Task ForgotPassword() =>
        MainThread.InvokeOnMainThreadAsync(() => NavigationService.GoTo(PageType.PasswordRecoverStep1));

    [RelayCommand]
    private Task OpenSignUpModal() => ExecuteTaskSafely(async () =>
    {
        var remoteConfig = await GetSettingsRemoteConfig<SignUpModalRemoteConfig>(MinIntervalRemoteConfig);
        await MainThread.InvokeOnMainThreadAsync(() =>
            NavigationService.ShowPopup(new SignUpWebViewModal(NavigationService, remoteConfig)));
    });

    [RelayCommand]
    private Task OpenSimulator() =>
        MainThread.InvokeOnMainThreadAsync(() => NavigationService.GoTo(PageType.LoanPaymentSimulator));

    [RelayCommand]
    private Task GoToStoreForUpdate() => AppUpdateCheckerService.GoToStore();

    [RelayCommand]
    private Task CallPhoneNumber(string phoneNumber) => ContactHelper.CallPhone(phoneNumber);
}
