/*
 * The app's root shell registers each listed route under its PageType name, pads its tab bars to
 * the window's safe area once loaded, and switches tabs when a tab view is tapped. On each section
 * or content change it pushes the location being left onto a stack, so NavigateBackToPreviousTab
 * can pop it and navigate there. A flag set just before that return keeps the resulting navigation
 * from being pushed again. After any navigation to a location containing "UserInformation", it
 * copies the stored username into the username label.
 */
using SimpleToolkit.SimpleShell;

using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Enums.Storage;
using GartaTra.Domain.Extensions;

using GartaTra.QuasaNex.Views.Checkout;
using GartaTra.QuasaNex.Views.Simulator;
using GartaTra.QuasaNex.Views.Simulator.Payment;
using GartaTra.QuasaNex.Views.Simulator.Electronics;
using GartaTra.QuasaNex.Views.Profile;
using GartaTra.QuasaNex.Views.Account;
using GartaTra.QuasaNex.Views.Pawns;

using GartaTra.UI.NavigationToolbars;

namespace GartaTra.QuasaNex
{
    public partial class AppShell : SimpleShell
    {
        /// <summary>
        /// Set only by NavigateBackToPreviousTab and reset by the next OnNavigating, so it excludes
        /// exactly one navigation from being recorded.
        /// </summary>
        bool _isNavigatingBack = false;
        /// <summary>
        /// Holds full location strings of the tabs that were left, most recent on top, with no size
        /// limit.
        /// </summary>
        private readonly Stack<string> navigationStack = new();

        public AppShell()
        {
            InitializeComponent();

            Loaded += AppShellLoaded;

            // Route names come from the enum's ToString, so renaming a PageType member changes the
            // string every GoToAsync call must use.
            Routing.RegisterRoute(PageType.Checkout.ToString(), typeof(CheckoutPage));
            Routing.RegisterRoute(PageType.PaymentMethod.ToString(), typeof(PaymentMethodPage));
            Routing.RegisterRoute(PageType.PaymentMethodNew.ToString(), typeof(NewPaymentMethodPage));

            Routing.RegisterRoute(PageType.Simulation.ToString(), typeof(SimulatorPage));
            Routing.RegisterRoute(PageType.PaymentScheme.ToString(), typeof(PaymentSchemePage));
            Routing.RegisterRoute(PageType.PaymentCarScheme.ToString(), typeof(PaymentCarSchemePage));
            Routing.RegisterRoute(PageType.PaymentElectronicScheme.ToString(), typeof(ElectronicsPage));
            Routing.RegisterRoute(PageType.Terms.ToString(), typeof(TermsPage));
            Routing.RegisterRoute(PageType.SimulationResult.ToString(), typeof(SimulationPage));
            Routing.RegisterRoute(PageType.SimulationSuccess.ToString(), typeof(SuccessSimulationPage));
            Routing.RegisterRoute(PageType.SimulationPawnPlaces.ToString(), typeof(PawnPlacesFinderPage));

            Routing.RegisterRoute(PageType.MyCardMonte.ToString(), typeof(MyCardMontePage));

            Routing.RegisterRoute(PageType.PasswordRecoverStep1.ToString(), typeof(PwdRecoverStep1Page));
            Routing.RegisterRoute(PageType.PasswordRecoverStep2.ToString(), typeof(PwdRecoverStep2Page));
            Routing.RegisterRoute(PageType.PasswordRecoverStep3.ToString(), typeof(PwdRecoverStep3Page));
            Routing.RegisterRoute(PageType.PasswordRecoverStep4.ToString(), typeof(PwdRecoverStep4Page));

            Routing.RegisterRoute(PageType.PawnDetail.ToString(), typeof(PawnDetailPage));

            Routing.RegisterRoute(PageType.AntiFraudValidation.ToString(), typeof(AntiFraudValidationPage));
            Routing.RegisterRoute(PageType.PaymentResult.ToString(), typeof(PaymentResultPage));
            Routing.RegisterRoute(PageType.CvvRequest.ToString(), typeof(CvvRequestPage));
            Routing.RegisterRoute(PageType.OxxoPaymentReference.ToString(), typeof(OxxoPaymentReferencePage));
        }

        void AppShellLoaded(object sender, EventArgs e)
        {
            if (sender is AppShell shell)
            {
                // Each safe area value passed to this callback sets the top inset of the three tab
                // bars.
                shell.Window.SubscribeToSafeAreaChanges(safeArea =>
                {
                    Thickness topSafeArea = new(0, safeArea.Top, 0, 0);

                    shell.tabBarHome.Padding = topSafeArea;
                    shell.tabProfile.Padding = topSafeArea;
                    shell.tabPawns.Padding = topSafeArea;

                    // Only on Android does the host tab bar also get a bottom inset, taken from
                    // the safe area's bottom.
                    if (DeviceInfo.Current.Platform == DevicePlatform.Android)
                        shell.mainHostTabBar.Padding = new Thickness(0, 0, 0, safeArea.Bottom);
                });
            }
        }

        void ClickItemTabBar(object sender, EventArgs e)
        {
            if (sender is View tabView)
            {
                if (tabView.BindingContext is BaseShellItem shellItem)
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        // A route of the current location skips reselecting the active tab, so
                        // repeated taps add no stack entries.
                        if (!CurrentState.Location.OriginalString.Split('/').Contains(shellItem.Route))
                            await GoToAsync("///" + shellItem.Route);
                    });
                }
            }
        }

        protected override async void OnNavigated(ShellNavigatedEventArgs args)
        {
            if (args.Current.Location.OriginalString.Contains("UserInformation"))
            {
                // Runs on every such navigation, so a username changed in storage shows on the
                // next visit; a missing key yields null and clears the label.
                string? userName = await SecureStorage.GetAsync(SecureStorageKeys.Username.ToString());

                username.Text = userName != null ? userName.ToTitleCase() : null;
            }

            // Because the method is async void, this base call runs only after the storage read
            // completes, after the caller has already moved on.
            base.OnNavigated(args);
        }

        protected override void OnNavigating(ShellNavigatingEventArgs args)
        {
            base.OnNavigating(args);

            if (!_isNavigatingBack)
            {
                if (args.Source == ShellNavigationSource.ShellSectionChanged || args.Source == ShellNavigationSource.ShellContentChanged)
                {
                    // Current is still the location before this navigation, so the stack records
                    // where the user came from.
                    string currentTab = args.Current.Location.ToString();

                    navigationStack.Push(currentTab);
                }
            }

            // Cleared on every navigation of any source, so a set flag affects only the first
            // navigation that follows it.
            _isNavigatingBack = false;
        }

        public bool NavigateBackToPreviousTab()
        {
            // An empty stack returns false, leaving the caller to handle back behaviour itself.
            if (navigationStack.Count > 0)
            {
                var previousTab = navigationStack.Pop();

                // Must be set before the queued GoToAsync, so the OnNavigating it triggers does
                // not push the tab being left.
                _isNavigatingBack = true;

                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await Current.GoToAsync(previousTab);
                });

                // True means the navigation was queued, not that it has finished.
                return true;
            }

            return false;
        }
    }
}
