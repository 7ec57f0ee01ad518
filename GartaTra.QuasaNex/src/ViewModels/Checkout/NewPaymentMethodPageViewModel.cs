/*
 * Pays the shopping cart with a card typed on the page. Payment validates each card field against
 * its rules, then has the payment card use cases create or only tokenize the card. It builds a
 * transaction request from the user session, the token and the card's first six digits, and sends
 * it through the API manager. On success it opens the transaction detail, or the result page when
 * the answer carries a URL. Whether the card may be saved is refreshed from the saved cards on
 * each appearance.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels.Checkout;
using GartaTra.Legacy.Models.GartaTraFase2;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.Legacy.UseCases.Contracts;
using GartaTra.QuasaNex.Resources.Strings;
using GartaTra.UI.Popups;
using GartaTra.Validation;
using GartaTra.Validation.Extensions;
using GartaTra.Validation.Rules;

namespace GartaTra.QuasaNex.ViewModels.Checkout;

/// <summary>
/// Payment of the cart with a new card: its data is checked as typed, the card is tokenized with
/// OpenPay (and saved, when asked and fewer than three are saved) and charged at once.
/// </summary>
public partial class NewPaymentMethodPageViewModel : BasePageViewModel, INewPaymentMethodPageViewModel
{
    /// <summary>
    /// Saved-card limit; with this many cards saved, CanAddCard is false.
    /// </summary>
    private const int MaxSavedCards = 3;

    private readonly IUserSessionUseCases _userSessionUseCases;
    /// <summary>
    /// Resolved once when the view model is built; read for the total, the cart's lines and the
    /// empty-cart check.
    /// </summary>
    private readonly IShoppingCar _shoppingCar = DependencyService.Get<IShoppingCar>();

    [ObservableProperty] private decimal _total;
    [ObservableProperty] private Validatable<string> _cardNumberValue;
    [ObservableProperty] private Validatable<string> _cardHolderNameValue;
    [ObservableProperty] private Validatable<string> _cardMonthDateValue;
    [ObservableProperty] private Validatable<string> _cardYearDateValue;
    [ObservableProperty] private Validatable<string> _cardCvvValue;
    [ObservableProperty] private Validatable<string> _aliasValue;

    /// <summary>
    /// Payment can run only while the terms are accepted; this notification refreshes the command's
    /// enabled state.
    /// </summary>
    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(PaymentCommand))]
    private bool _acceptanceTerms;

    [ObservableProperty]
    private bool _saveCard;

    /// <summary>
    /// Fewer than three cards are saved, so this one may be saved too.
    /// </summary>
    [ObservableProperty]
    private bool _canAddCard;

    /// <summary>
    /// Set by the page once its Bayonet web view is loaded.
    /// </summary>
    public Func<Task<string>> GetBayonetFingerprint { get; set; }

    public override string ScreenName => "NUEVO_METODO_PAGO";

    public NewPaymentMethodPageViewModel(IUserSessionUseCases userSessionUseCases,
        IAlertService alertService,
        ILoadingService loadingService,
        INavigationService navigationService) : base(alertService, loadingService, navigationService)
    {
        _userSessionUseCases = userSessionUseCases;

        CardNumberValue = Digits(16, "Ingresa los 16 dígitos de la tarjeta.");
        CardHolderNameValue = Validator.Build<string>().IsRequired("Ingresa el nombre del titular.");
        CardMonthDateValue = Digits(2, "Ingresa el mes con 2 dígitos.");
        // Runs after the digit rules, so "13" passes them but fails here.
        CardMonthDateValue.Validations.Add(new MonthRule { ValidationMessage = "Ingresa un mes del 01 al 12." });
        CardYearDateValue = Digits(2, "Ingresa el año con 2 dígitos.");
        CardCvvValue = Digits(3, AppResources.ErrorThereMustBeThreeDigitsEnter);
        // No rules: the alias is optional, and Payment does not validate it.
        AliasValue = Validator.Build<string>();
    }

    private static Validatable<string> Digits(int length, string message)
    {
        var validatable = Validator.Build<string>().IsRequired(message);
        validatable.Validations.Add(new DigitsOnlyRule { ValidationMessage = AppResources.ErrorEnterDigitsOnly });
        // Minimum and maximum are the same, so the length must match exactly; e.g. 15 digits fail
        // a 16-digit field.
        validatable.Validations.Add(new LengthRule(length, length) { ValidationMessage = message });
        return validatable;
    }

    public override void OnNavigatedTo()
    {
        Total = _shoppingCar.Total;
        // Started without being awaited, with no busy flag, loading popup or alert; an exception
        // leaves CanAddCard unchanged and is only reported.
        ExecuteTaskSafely(async () =>
        {
            var (success, cards, _) = await DependencyService.Get<IPaymentCardUseCases>().GetCards();
            // A failed fetch makes this false without reading cards. E.g. three saved cards give 3
            // < 3, which is false, so SaveCard is switched off.
            CanAddCard = success && cards.Count < MaxSavedCards;
            if (!CanAddCard)
                SaveCard = false;
        }, false, false, false);
    }

    [RelayCommand]
    private Task OpenHelpInfCvv() => ShowHelp("Código de seguridad",
        "El código de seguridad es de 3 dígitos y está al reverso de tu tarjeta.");

    [RelayCommand]
    private Task OpenHelpInfDateExpired() => ShowHelp("Fecha de vencimiento",
        "Es el mes y el año, de 2 dígitos cada uno, que aparecen al frente de tu tarjeta (MM/AA).");

    private Task ShowHelp(string title, string text) => MainThread.InvokeOnMainThreadAsync(() => NavigationService.ShowPopup(
        new AlertPopup("\ue91b", Color.FromArgb("#007FAA"), title, new FormattedString { Spans = { new Span { Text = text } } })));

    private bool CanPay() => AcceptanceTerms;

    [RelayCommand(CanExecute = nameof(CanPay))]
    private Task Payment() => ExecuteTaskSafely(async () =>
    {
        var fields = new[] { CardNumberValue, CardHolderNameValue, CardMonthDateValue, CardYearDateValue, CardCvvValue };
        // ToList forces every field's Validate to run, so each invalid field gets its own error,
        // not just the first. With an empty cart the fields are not validated, and the alert shows
        // a field already invalid or the general message.
        if (_shoppingCar.ShopList.Count == 0 || !fields.Select(field => field.Validate()).ToList().TrueForAll(valid => valid))
        {
            HandleAlertError(fields.FirstOrDefault(field => !field.IsValid)?.Error ?? AppResources.PaymentGeneralErrorMessage);
            return;
        }

        var holderName = CardHolderNameValue.Value.Trim();
        // The card is only tokenized, unless the customer asked to save it and the limit allows
        // it.
        var (created, (idCustomer, tokenCard), cardError) = await DependencyService.Get<IPaymentCardUseCases>().CreateCard(
            holderName, CardNumberValue.Value, CardYearDateValue.Value, CardMonthDateValue.Value, CardCvvValue.Value,
            AliasValue.Value, tokenizeOnly: !(SaveCard && CanAddCard));
        if (!created)
        {
            HandleAlertError(string.Format(GartaTra.UI.Resources.Strings.AppStrings.DetailErrorFormat, cardError ?? AppResources.PaymentGeneralErrorMessage));
            return;
        }

        // Describes the new card for the request; "4111111111111111"[^4..] gives "1111".
        var card = new CardDetailGartaTraFase2 { IdOpenpay = tokenCard, Digits = CardNumberValue.Value[^4..], Alias = AliasValue.Value };
        // The first six digits of the number, e.g. "411111", go in with the card;
        // GetBayonetFingerprint stays null until the page sets it.
        var request = await PaymentTransactionRequestFactory.Create(_userSessionUseCases, idCustomer, tokenCard, card, holderName,
            CardNumberValue.Value[..6], GetBayonetFingerprint);

        var (transaction, error) = await DependencyService.Get<IApiManager>().ExecutePaymentTransactionAsync(request);
        // The transport error's description takes precedence over the transaction's own error
        // text.
        var errorMessage = error?.Description ?? transaction?.DescripcionError;
        // An answer with no transaction id also fails, showing the general message when no text
        // came with it.
        if (!string.IsNullOrEmpty(errorMessage) || transaction?.IdTransaccion is null)
        {
            HandleAlertError(string.IsNullOrEmpty(errorMessage)
                ? AppResources.PaymentGeneralErrorMessage
                : string.Format(AppResources.PaymentGeneralErrorDetailMessage, errorMessage));
            return;
        }

        var parameters = new PaymentTransactionParameters
        {
            TransactionResponse = transaction,
            PaymentTransaction = request.PaymentTransactionType,
            PaymentTransactionDTO = request.Transaccion,
            PaymentMethod = "Tarjeta"
        };
        // A bank page to confirm the charge (3-D Secure) comes first when the answer has its URL.
        await MainThread.InvokeOnMainThreadAsync(() => NavigationService.GoTo(
            string.IsNullOrEmpty(transaction.URL) ? PageType.PaymentTransactionDetail : PageType.PaymentTransactionResult, parameters));
    });

    /// <summary>
    /// Passes a month from 01 to 12.
    /// </summary>
    private class MonthRule : GartaTra.Validation.Interfaces.IValidationRule<string>
    {
        public string ValidationMessage { get; set; }

        /// <summary>
        /// Only parses the value and checks its range: "07" and "7" give 7 and pass, while "00" and
        /// "13" fail. Length is left to the LengthRule.
        /// </summary>
        public bool Check(string value) => int.TryParse(value, out var month) && month is >= 1 and <= 12;
    }
}
