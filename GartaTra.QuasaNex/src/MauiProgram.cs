/*
 * Builds the MAUI application and wires up the services it uses. CreateMauiApp first registers
 * platform and legacy classes with the static DependencyService, which works apart from the
 * builder. It then configures the MauiAppBuilder with the app type, UI libraries, fonts and
 * version tracking. Next it fills the builder's service collection with data sources, use cases,
 * view models, pages and shared services, and calls Build to turn that collection into the
 * provider that injects them. Types registered only with DependencyService are reached through
 * DependencyService.Get, not constructor injection, so the two registries stay separate.
 */
using CommunityToolkit.Maui;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Hosting;
using Microsoft.Maui.Hosting;
using GartaTra.QuasaNex.Services;
using GartaTra.Domain.Interfaces.Services;
using GartaTra.Domain.Interfaces.ViewModels.Account;
using GartaTra.Domain.Interfaces.ViewModels.Checkout;
using GartaTra.Domain.Interfaces.ViewModels.Help;
using GartaTra.Domain.Interfaces.ViewModels.Home;
using GartaTra.Domain.Interfaces.ViewModels.Pawns;
using GartaTra.Domain.Interfaces.ViewModels.PaymentReceipts;
using GartaTra.Domain.Interfaces.ViewModels.Profile;
using GartaTra.Domain.Interfaces.ViewModels.Simulator;
using GartaTra.Domain.Interfaces.ViewModels.Simulator.Electronics;
using GartaTra.Domain.Interfaces.ViewModels.Simulator.Payment;
using GartaTra.Legacy.UseCases.Contracts;
using GartaTra.UI;
using RootJailbreakDetection.Interfaces;
using ZXing.Net.Maui.Controls;

namespace GartaTra.QuasaNex
{
    /// <summary>
    /// Keeps no state of its own; every call to CreateMauiApp makes a new builder and registers the
    /// DependencyService types again.
    /// </summary>
    public static class MauiProgram
    {
        /// <summary>
        /// DependencyService registration comes first because it does not need the builder. Every
        /// builder registration must come before Build at the end.
        /// </summary>
        public static MauiApp CreateMauiApp()
        {
            //Segun entiendo el método registra servicios de plataforma (DependencyService) para que sean accesibles desde el código compartido(MAUI) mediante interfaces.
            RegisterDependencyServices();

            //Sobre este mismo builder nos agregaran servicios nuevos y sera el retorno de nuestra función.
            var builder = MauiApp.CreateBuilder();
            // UseMauiApp<App> makes App the application type the host creates. The next calls add
            // handlers and services from the UI library, the Community Toolkit and the ZXing
            // barcode reader. UseVersionTracking makes VersionTracking record the running version
            // at startup, so current and previous versions can be compared across launches.
            builder
                .UseMauiApp<App>()
                .UseGartaTraUI()
                .UseMauiCommunityToolkit()
                .UseBarcodeReader()
                .ConfigureEssentials(essentials => essentials.UseVersionTracking())
                .ConfigureFonts(fonts => { 
                    // The second argument is the alias that FontFamily values in XAML and styles
                    // use; for example FontFamily="OpenSansRegular" maps to OpenSans-Regular.ttf.
                    // Renaming an alias breaks references to it.
                    fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
                    fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");
                });

            // Registration order does not set construction order, because dependencies are looked
            // up only when a type is requested. Use cases can therefore be listed before the view
            // models and pages that take them.
            RegisterUseCases(builder);

            RegisterPages(builder);

            // Build turns the service collection into the provider, so a service added after this
            // point would not be seen; registrations must stay above this call.
            return builder.Build();
        }

        /// <summary>
        /// Register&lt;T&gt; with one type argument records the concrete class, and
        /// DependencyService.Get&lt;TInterface&gt; then finds a registered class that implements
        /// the interface. By default Get returns one shared instance per type, created on first
        /// request, so these classes act like singletons outside the DI container.
        /// </summary>
        static void RegisterDependencyServices()
        {
            // These legacy types are registered by class only, so callers must ask for them by an
            // interface they implement or by the class itself.
            DependencyService.Register<GartaTra.Legacy.Services.Implementations.ApiManager>();

            DependencyService.Register<GartaTra.Legacy.Repositories.PawnRepository>();

            DependencyService.Register<GartaTra.Legacy.Services.Implementations.ShoppingCar>();

            DependencyService.Register<GartaTra.Legacy.UseCases.Implementations.PaymentCardUseCases>();

            DependencyService.Register<QuasaNex.Implementations.Notifications.PushNotificationActionService>();

            DependencyService.Register<QuasaNex.Implementations.Notifications.NotificationRegistrationService>();

            // The two-argument form binds the interface to its class directly, so
            // Get<IUserSessionMonitorService> returns UserSessionMonitorService without matching
            // against the other registered types.
            DependencyService.Register<IUserSessionMonitorService, UserSessionMonitorService>();

            DependencyService.Register<IRootJailbreakDetector, RootJailbreakDetection.RootJailberakDetectorService>();

            // From here on the registrations name classes in the Platforms.Android namespace, and
            // shared code reaches them through DependencyService.Get with an interface they
            // implement.
            DependencyService.Register<GartaTra.QuasaNex.Platforms.Android.DependencyServices.Firebase.FirebaseAnalyticsServiceAndroid>();

            DependencyService.Register<GartaTra.QuasaNex.Platforms.Android.DependencyServices.Firebase.FirebaseRemoteConfigAndroid>();

            DependencyService.Register<GartaTra.QuasaNex.Platforms.Android.DependencyServices.Firebase.FirebaseCrashReportingAndroid>();

            DependencyService.Register<GartaTra.QuasaNex.Platforms.Android.DependencyServices.HmsServiceAndroid>();

            DependencyService.Register<GartaTra.QuasaNex.Platforms.Android.DependencyServices.Notifications.LocalNotificationServiceAndroid>();

            DependencyService.Register<GartaTra.QuasaNex.Platforms.Android.DependencyServices.Notifications.DeviceInstallationServiceAndroid>();

            DependencyService.Register<GartaTra.QuasaNex.Platforms.Android.DependencyServices.OpenExternalApplicationAndroid>();

            DependencyService.Register<GartaTra.QuasaNex.Platforms.Android.DependencyServices.DataViewerAndroid>();

        }

        /// <summary>
        /// AddTransient creates a new instance on each resolution, so each page request gives a
        /// fresh page and, when the page takes its view model interface in its constructor, a fresh
        /// view model. When a service type is registered more than once, resolving a single
        /// instance uses the last registration, while resolving an enumerable returns all of them.
        /// </summary>
        static void RegisterPages(MauiAppBuilder builder)
        {
            //Account
            builder.Services.AddTransient<ILoginPageViewModel, ViewModels.Account.LoginPageViewModel>();
            // Pages are registered by their own class with no interface, so they must be requested
            // by that class.
            builder.Services.AddTransient<Views.Account.LoginPage>();
            builder.Services.AddTransient<Views.Account.Modals.SignUpWebViewModal>();

            //Simulator
            builder.Services.AddTransient<Views.Simulator.SimulatorPage>();
            builder.Services.AddTransient<Views.Simulator.Payment.PaymentSchemePage>();
            builder.Services.AddTransient<Views.Simulator.Payment.PaymentCarSchemePage>();
            builder.Services.AddTransient<Views.Simulator.Electronics.ElectronicsPage>();
            builder.Services.AddTransient<Views.Simulator.TermsPage>();
            builder.Services.AddTransient<Views.Simulator.SimulationPage>();
            builder.Services.AddTransient<Views.Simulator.SuccessSimulationPage>();
            builder.Services.AddTransient<Views.Simulator.PawnPlacesFinderPage>();
           
            // The four password recovery steps are separate transient pages. Their view models are
            // registered further down in this method, which works because lookup happens only at
            // resolution time.
            builder.Services.AddTransient<Views.Account.PwdRecoverStep1Page>();
            builder.Services.AddTransient<Views.Account.PwdRecoverStep2Page>();
            builder.Services.AddTransient<Views.Account.PwdRecoverStep3Page>();
            builder.Services.AddTransient<Views.Account.PwdRecoverStep4Page>();

            //Dashboard Main Page / Home
            builder.Services.AddTransient<IDashboardPageViewModel, ViewModels.Home.DashboardPageViewModel>();
            builder.Services.AddTransient<Views.Home.DashboardPage>();

            //Pawns Main / List
            builder.Services.AddTransient<IPawnsPageViewModel, ViewModels.Pawns.PawnsPageViewModel>();
            builder.Services.AddTransient<Views.Pawns.PawnsPage>();

            //Pawn Detail Main Page / List
            builder.Services.AddTransient<IPawnDetailPageViewModel, ViewModels.Pawns.PawnDetailPageViewModel>();
            builder.Services.AddTransient<Views.Pawns.PawnDetailPage>();

            // Promotions
            builder.Services.AddTransient<IPromotionsPageViewModel, ViewModels.Home.PromotionsPageViewModel>();
            builder.Services.AddTransient<Views.Home.PromotionsPage>();

            // Payment Receipts
            builder.Services.AddTransient<IPaymentReceiptsPageViewModel, ViewModels.PaymentReceipts.PaymentReceiptsPageViewModel>();
            builder.Services.AddTransient<Views.PaymentReceipts.PaymentReceiptsPage>();

            // Help
            builder.Services.AddTransient<IHelpPageViewModel, ViewModels.Help.HelpPageViewModel>();
            builder.Services.AddTransient<Views.Help.HelpPage>();

            //Profile
            builder.Services.AddTransient<IMyProfilePageViewModel, ViewModels.Profile.MyProfilePageViewModel>();
            builder.Services.AddTransient<Views.Profile.MyProfilePage>();

            builder.Services.AddTransient<IMyCardMontePageViewModel, ViewModels.Profile.MyCardMontePageViewModel>();
            builder.Services.AddTransient<Views.Profile.MyCardMontePage>();

            builder.Services.AddTransient<IProfileSettingsPageViewModel, ViewModels.Profile.ProfileSettingsPageViewModel>();
            builder.Services.AddTransient<Views.Profile.ProfileSettingsPage>();

            builder.Services.AddTransient<IMyPaymentMethodsPageViewModel, ViewModels.Profile.MyPaymentMethodsPageViewModel>();
            builder.Services.AddTransient<Views.Profile.MyPaymentMethodsPage>();
            // This change-password view model has no page registered next to it, so it is
            // requested on its own through its interface.
            builder.Services.AddTransient<Domain.Interfaces.ViewModels.Profile.Modals.IChangePasswordModalViewModel, ViewModels.Profile.Modals.ChangePasswordModalViewModel>();

            //Checkout
            builder.Services.AddTransient<Views.Checkout.CheckoutPage>();
            // In the checkout section each page comes before its view model; either order works
            // because the container matches types only on request.
            builder.Services.AddTransient<ICheckoutPageViewModel, ViewModels.Checkout.CheckoutPageViewModel>();

            builder.Services.AddTransient<Views.Checkout.PaymentMethodPage>();
            builder.Services.AddTransient<IPaymentMethodPageViewModel, ViewModels.Checkout.PaymentMethodPageViewModel>();

            builder.Services.AddTransient<Views.Checkout.NewPaymentMethodPage>();
            builder.Services.AddTransient<INewPaymentMethodPageViewModel, ViewModels.Checkout.NewPaymentMethodPageViewModel>();

            builder.Services.AddTransient<Views.Checkout.AntiFraudValidationPage>();
            builder.Services.AddTransient<IAntiFraudValidationPageViewModel, ViewModels.Checkout.AntiFraudValidationPageViewModel>();

            builder.Services.AddTransient<Views.Checkout.PaymentResultPage>();
            builder.Services.AddTransient<IPaymentResultPageViewModel, ViewModels.Checkout.PaymentResultPageViewModel>();

            builder.Services.AddTransient<Views.Checkout.CvvRequestPage>();
            builder.Services.AddTransient<ICvvRequestPageViewModel, ViewModels.Checkout.CvvRequestPageViewModel>();
            builder.Services.AddTransient<Views.Checkout.OxxoPaymentReferencePage>();
            builder.Services.AddTransient<IOxxoPaymentReferencePageViewModel, ViewModels.Checkout.OxxoPaymentReferencePageViewModel>();

            #region Services
            //Custom Services
            
            //Navigation
            builder.Services.AddSingleton<INavigationService, Services.NavigationService>();
            // Loading and alert services, like navigation, are singletons: one instance for the
            // app's lifetime, shared by the transient view models that receive them. Any state
            // they hold is visible across pages.
            builder.Services.AddSingleton<Domain.Interfaces.Services.ILoadingService, Services.LoadingService>();
            builder.Services.AddSingleton<Domain.Interfaces.Services.IAlertService, Services.AlertService>();



            //Account


            builder.Services.AddTransient<ILoginPageViewModel, ViewModels.Account.LoginPageViewModel>();
            // The simulator and password recovery view models are registered inside the Services
            // region rather than beside their pages; resolution is the same either way.
            builder.Services.AddTransient<ISimulatorPageViewModel, ViewModels.Simulator.SimulatorPageViewModel>();
            builder.Services.AddTransient<IPaymentSchemePageViewModel, ViewModels.Simulator.Payment.PaymentSchemePageViewModel>();
            builder.Services.AddTransient<IPaymentCarSchemePageViewModel, ViewModels.Simulator.Payment.PaymentCarSchemePageViewModel>();
            // CheckoutService is a singleton among transient view models, so the view models
            // injected with ICheckoutService share one instance and whatever it holds between
            // screens.
            builder.Services.AddSingleton<Services.ICheckoutService, Services.CheckoutService>();
            builder.Services.AddTransient<IJewelsViewViewModel, ViewModels.Simulator.JewelsViewViewModel>();
            builder.Services.AddTransient<Domain.Interfaces.ViewModels.Simulator.ITermsPageViewModel, ViewModels.Simulator.Payment.TermsPageViewModel>();
            builder.Services.AddTransient<ISimulationPageViewModel, ViewModels.Simulator.SimulationPageViewModel>();
            builder.Services.AddTransient<ISuccessSimulationPageViewModel, ViewModels.Simulator.SuccessSimulationPageViewModel>();
            builder.Services.AddTransient<IPawnPlacesFinderPageViewModel, ViewModels.Simulator.PawnPlacesFinderPageViewModel>();
            builder.Services.AddTransient<IBaseElectronicsPageViewModel, ViewModels.Simulator.Electronics.BaseElectronicsPageViewModel>();
            builder.Services.AddTransient<IPwdRecoverStep1ViewModel, ViewModels.Account.PwdRecoverStep1ViewModel>();
            builder.Services.AddTransient<IPwdRecoverStep2ViewModel, ViewModels.Account.PwdRecoverStep2ViewModel>();
            builder.Services.AddTransient<IPwdRecoverStep3ViewModel, ViewModels.Account.PwdRecoverStep3ViewModel>();
            builder.Services.AddTransient<IPwdRecoverStep4ViewModel, ViewModels.Account.PwdRecoverStep4ViewModel>();

            // IPasswordUseCases maps to a legacy implementation through the container.
            // PaymentCardUseCases, also in the legacy namespace, goes through DependencyService
            // instead, so the two are reached in different ways.
            builder.Services.AddTransient<IPasswordUseCases, GartaTra.Legacy.UseCases.Implementations.PasswordUseCases>();
            #endregion
        }

        /// <summary>
        /// Each feature pairs a source interface with its repository and a use-case interface with
        /// its implementation, and some also add a network API. All are transient, so each consumer
        /// gets its own new chain of objects.
        /// </summary>
        static void RegisterUseCases(MauiAppBuilder builder)
        {
            //Authentication UseCase
            builder.Services.AddTransient<Domain.Interfaces.Sources.IAuthenticationSource, Data.Authentication.AuthenticationRepository>();
            builder.Services.AddTransient<Domain.Interfaces.UseCases.IAuthenticationUseCases, UseCases.Authentication.AuthenticationUseCases>();
            // The customer management API is grouped under authentication, but any registered type
            // can request it.
            builder.Services.AddTransient<Domain.Interfaces.Network.CustomerManagement.ICustomerManagementApi, Data.Network.CustomerManagement.CustomerManagementApi>();

            //UserSession UseCase
            builder.Services.AddTransient<Domain.Interfaces.Sources.IUserSessionSource, Data.UserSession.UserSessionRepository>();
            builder.Services.AddTransient<Domain.Interfaces.UseCases.IUserSessionUseCases, UseCases.UserSession.UserSessionUseCases>();

            //PawnTransactions UseCase
            builder.Services.AddTransient<Domain.Interfaces.Network.PawnTransactions.IPawnTransactionsApi, Data.Network.PawnTransactions.PawnTransactionsApi>();
            // For pawn transactions the API, repository and use cases are added together, and each
            // resolution creates new instances of each.
            builder.Services.AddTransient<Domain.Interfaces.Sources.IPawnTransactionsSource, Data.PawnTransactions.PawnTransactionsRepository>();
            builder.Services.AddTransient<Domain.Interfaces.UseCases.IPawnsUseCases, UseCases.Pawns.PawnsUseCases>();

            //WordPress UseCase
            builder.Services.AddTransient<Domain.Interfaces.Network.WordPress.IWordPressApi, Data.Network.WordPress.WordPressApi>();

            //Promotions UseCase
            builder.Services.AddTransient<Domain.Interfaces.Sources.IPromotionsSource, Data.Promotions.PromotionsRepository>();
            // Promotions, help and advice repeat the source and use-case pair, with no network API
            // registered in their sections.
            builder.Services.AddTransient<Domain.Interfaces.UseCases.IPromotionsUseCases, UseCases.Promotions.PromotionsUseCases>();

            //Help UseCase
            builder.Services.AddTransient<Domain.Interfaces.Sources.IHelpSource, Data.Help.HelpRepository>();
            builder.Services.AddTransient<Domain.Interfaces.UseCases.IHelpUseCases, UseCases.Help.HelpUseCases>();

            //Advices UseCase
            builder.Services.AddTransient<Domain.Interfaces.Sources.IAdvicesSource, Data.Advices.AdvicesRepository>();
            // Last registration of this method; nothing here has to run before RegisterPages.
            builder.Services.AddTransient<Domain.Interfaces.UseCases.IAdvicesUseCases, UseCases.Advices.AdvicesUseCases>();
        }
    }
}
