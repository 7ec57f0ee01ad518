/*
 * Names the destinations passed to INavigationService.GoTo.
 */
namespace GartaTra.Domain.Enums.Services
{
    /// <summary>
    /// The pages navigation can open; each name is also the route the shell registers for it.
    /// </summary>
    public enum PageType
    {
        /// <summary>
        /// No member has an explicit value, so position sets the number: Home is 0 and Terms 40.
        /// Inserting a member renumbers all later ones, which matters wherever a number instead of
        /// a name is kept.
        /// </summary>
        Home,
        ShellView,
        Checkout,
        AvailablePaymentMethods,
        PaymentMethod,
        PaymentMethodNew,
        CvvRequest,
        AntiFraudValidation,
        PaymentTransactionResult,
        PaymentTransactionDetail,
        PaymentResult,
        OxxoPaymentReference,
        Success,
        PawnDetail,
        MyCardMonte,
        PasswordRecoverStep1,
        PasswordRecoverStep2,
        PasswordRecoverStep3,
        PasswordRecoverStep4,
        LoanPaymentSimulator,
        Simulation,
        SimulationInput,
        SimulationResult,
        SimulationSuccess,
        SimulationPawnPlaces,
        SimulationCalendar,
        SimulationApply,
        SimulationSummary,
        SimulationTerms,
        SimulatorDecision,
        SimulatorResult,
        JewelsSimulatorResult,
        CarSimulatorResults,
        ElectronicSimularSubbranch,
        ElectronicsSimulation,
        PaymentScheme,
        PaymentSchemeView,
        PaymentCarScheme,
        PaymentElectronicScheme,
        AgreementVentionsPage,
        /// <summary>
        /// Adding a page after Terms keeps every existing number.
        /// </summary>
        Terms
    }
}
