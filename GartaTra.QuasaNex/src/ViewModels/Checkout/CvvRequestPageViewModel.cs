/*
 * Collects and checks a card's three-digit security code, then completes a payment transaction
 * that an earlier screen prepared. OnApplyFirstParameters receives the request through
 * CvvRequestParameters and uses it to fill the displayed total and card. The validator built in
 * the constructor gates the Payment command through CanPay. Payment first stores the code for the
 * card, then sends the shared request to the API and routes to a result or detail page. On
 * failure, and as the finally action given to the base helper, it clears the cart and loaded pawns
 * and returns to the main route.
 */
using System.ComponentModel;
using System.CodeDom.Compiler;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Interfaces.ViewModels;
using GartaTra.Domain.Interfaces.ViewModels.Checkout;
using GartaTra.Legacy.Enums;
using GartaTra.Legacy.Models;
using GartaTra.Legacy.Models.GartaTraFase2;
using GartaTra.Legacy.Services.Contracts;
using GartaTra.Legacy.Services.Models;
using GartaTra.Legacy.UseCases.Contracts;
using GartaTra.UI.Resources.Strings;
using GartaTra.Validation;
using GartaTra.Validation.Extensions;
using GartaTra.Validation.Interfaces;
using GartaTra.Validation.Rules;
using Mopups.Interfaces;
using Mopups.Services;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using GartaTra.UI.Popups;
using Microsoft.Maui.Storage;

namespace GartaTra.QuasaNex.ViewModels.Checkout;

public partial class CvvRequestPageViewModel
    : BasePageViewModel, ICvvRequestPageViewModel
{
    private readonly IUserSessionUseCases _userSessionUseCases;
    /// <summary>
    /// Starts as an empty request so the transaction call has an object even if no
    /// CvvRequestParameters arrive; OnApplyFirstParameters replaces it.
    /// </summary>
    private ExecutePaymentTransactionRequest _transactionRequest = new ExecutePaymentTransactionRequest();

    [ObservableProperty]
    private CardDetailGartaTraFase2 _card;

    [ObservableProperty]
    private Validatable<string> _cardCvvValue;

    [ObservableProperty]
    private decimal _total;

    public CvvRequestPageViewModel(
        IUserSessionUseCases userSessionUseCases,
        IAlertService alertService,
        ILoadingService loadingService,
        INavigationService navigationService) : base(alertService, loadingService, navigationService)
    {
        _userSessionUseCases = userSessionUseCases;

        // Builds the validator here so CardCvvValue is already set when CanPay or the view first
        // reads it.
        InitValidations();
    }

    private void InitValidations()
    {
        // Together these rules accept exactly three digits only: "12a" fails DigitsOnlyRule,
        // "1234" fails LengthRule(3, 3), and an empty value fails the required rule.
        CardCvvValue = Validator.Build<string>()
            .IsRequired(GartaTra.QuasaNex.Resources.Strings.AppResources.ErrorEnterDigitsCVVCode);

        CardCvvValue.Validations.Add(new DigitsOnlyRule() { ValidationMessage = GartaTra.QuasaNex.Resources.Strings.AppResources.ErrorEnterDigitsOnly });
        CardCvvValue.Validations.Add(new LengthRule(3, 3) { ValidationMessage = GartaTra.QuasaNex.Resources.Strings.AppResources.ErrorThereMustBeThreeDigitsEnter });
    }

    public override void OnApplyFirstParameters(IParameters parameters)
    {
        base.OnApplyFirstParameters(parameters);

        // Any other parameter type is ignored, which leaves the empty request and the default
        // Total and Card.
        if (parameters is CvvRequestParameters cvvRequestParameters)
        {
            _transactionRequest = cvvRequestParameters.Request;

            // Total is the charge amount of the prepared transaction, and Card is the card chosen
            // before this page.
            Total = _transactionRequest.Transaccion.Cargo.Monto;
            Card = _transactionRequest.SelectedCard;
        }
    }

    [RelayCommand]
    private async Task OpenHelpInfCvv()
    {
        // Spans and the popup are UI objects, so they are built on the main thread. The text is
        // two paragraphs, for physical and digital cards, each with a medium-weight header and
        // separated by a blank line.
        await MainThread.InvokeOnMainThreadAsync(() =>
        {
            if (NavigationService is not null)
            {
                FormattedString formattedString = new FormattedString();

                Span headerTextSpan = new Span() { FontFamily = "RobotoMedium", Text = "Tarjetas físicas: " };
                formattedString.Spans.Add(headerTextSpan);

                Span subtitleTextSpan = new Span() { FontFamily = "Roboto", Text = "El código de seguridad es de 3 dígitos y está al reverso de tu tarjeta." };
                formattedString.Spans.Add(subtitleTextSpan);

                Span breakLine = new Span() { Text = "\n\n" };
                formattedString.Spans.Add(breakLine);

                Span headerTextSpan2 = new Span() { FontFamily = "RobotoMedium", Text = "Tarjetas digitales: " };
                formattedString.Spans.Add(headerTextSpan2);

                Span subtitleTextSpan2 = new Span() { FontFamily = "Roboto", Text = "El código de seguridad para tarjetas digitales debes generarlo desde la app de tu banco." };
                formattedString.Spans.Add(subtitleTextSpan2);

                NavigationService.ShowPopup(new AlertPopup(
                    "\ue91b",
                    Color.FromRgba("#007FAA"),
                    "Código de seguridad",
                    formattedString));
            }
        });
    }

    [RelayCommand(CanExecute = nameof(CanPay))]
    private async Task Payment()
    {
        // The base helper runs this work and receives ReturnToPawnList as its finally action.
        await ExecuteTaskSafely(async () =>
        {
            // The card identifier and the entered code can be null here and are passed to
            // UpdateCvvCard unchanged.
            var idOpenpay = Card?.IdOpenpay;
            var cardCvvValue = CardCvvValue?.Value;

            (bool success, string errorCvvUpdate) = await DependencyService.Get<IPaymentCardUseCases>().UpdateCvvCard(idOpenpay, cardCvvValue);

            // The code is stored for the card before any charge, so if storing fails no
            // transaction request is sent.
            if (!success)
            {
                await ReturnToPawnList();

                HandleAlertError(string.Format(AppStrings.DetailErrorFormat, errorCvvUpdate));
                return;
            }

            (bool successTransaction, string errorTransaction, ExecutePaymentTransactionResponse transaction) = await RequestTransaction();

            if (!successTransaction)
            {
                await ReturnToPawnList();

                HandleAlertError(errorTransaction);
                return;
            }

            if (NavigationService is not null)
            {
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    // Each member falls back to an empty object, a default or an empty string, so
                    // the next page never receives null members.
                    var parameters = new PaymentTransactionParameters
                    {
                        TransactionResponse = transaction ?? new ExecutePaymentTransactionResponse(),
                        PaymentTransaction = _transactionRequest?.PaymentTransactionType ?? default,
                        PaymentTransactionDTO = _transactionRequest?.Transaccion ?? new TransactionPayment(),
                        PaymentMethod = Card?.Type?.ShortDescription ?? string.Empty
                    };

                    // A non-empty URL in the response selects the result page, and an empty or
                    // missing URL selects the detail page.
                    if (!string.IsNullOrEmpty(transaction?.URL))
                    {
                        await NavigationService.GoTo(PageType.PaymentTransactionResult, parameters);
                    }
                    else
                    {
                        await NavigationService.GoTo(PageType.PaymentTransactionDetail, parameters);
                    }
                });
            }
        }, finallyAction: ReturnToPawnList);
    }

    private async Task ReturnToPawnList()
    {
        await MainThread.InvokeOnMainThreadAsync(async () =>
        {
            // Sets the NewPaymentIntent preference, then clears the cart and the loaded pawns
            // before leaving the checkout flow.
            Preferences.Set("NewPaymentIntent", true);

            DependencyService.Get<IShoppingCar>().CleanCart();

            _userSessionUseCases.CleanLoadedPawns();

            // The "///" prefix makes this an absolute Shell route, which replaces the navigation
            // stack rather than pushing onto it.
            await Shell.Current.GoToAsync("///Main");
        });
    }

    private async Task<(bool Success, string Error, ExecutePaymentTransactionResponse Transaction)> RequestTransaction()
    {
        var apiManager = DependencyService.Get<IApiManager>();

        (ExecutePaymentTransactionResponse transaccionResponse, GenericErrorResponse errorResponse) = await apiManager.ExecutePaymentTransactionAsync(_transactionRequest);

        // The checks run in order. A description in the separate error response wins first, then
        // an error description inside the response, then a non-null transaction id counts as
        // success. So a response with IdTransaccion set and a non-empty DescripcionError still
        // fails. If none of these hold, including when both responses are null, the result is the
        // generic message with a null transaction.
        if (!string.IsNullOrEmpty(errorResponse?.Description))
            return (false, string.Format(GartaTra.QuasaNex.Resources.Strings.AppResources.PaymentGeneralErrorDetailMessage, errorResponse.Description), null);

        if (!string.IsNullOrEmpty(transaccionResponse?.DescripcionError))
            return (false, string.Format(GartaTra.QuasaNex.Resources.Strings.AppResources.PaymentGeneralErrorDetailMessage, transaccionResponse.DescripcionError), null);

        if (transaccionResponse?.IdTransaccion is not null)
            return (true, string.Empty, transaccionResponse);

        return (false, GartaTra.QuasaNex.Resources.Strings.AppResources.PaymentGeneralErrorMessage, null);
    }

    private bool CanPay()
    {
        // Runs the validator only after the non-empty check, and keeps the command disabled while
        // IsBusy is true.
        return !string.IsNullOrEmpty(CardCvvValue?.Value) && CardCvvValue.Validate() && !IsBusy;
    }
}
