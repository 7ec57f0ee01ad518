/*
 * Checks what the app does around its life cycle and its remote settings: the start, sleep and
 * resume path, the OpenPay setup, the required-version modal, the onboarding after an update and
 * the analytics it prints. Tests that need another start state pass the Phone a callback that gets
 * the server's store and the data folder, and edit the published version or write preferences
 * before the app starts. Published returns the remote-config node tests change in place, Until
 * waits up to ten seconds for a condition, and Printed captures the console while an action runs.
 */
using System.Text.Json.Nodes;
using GartaTra.Domain.Models.Firebase.RemoteConfig.Settings;
using GartaTra.Openpay;
using GartaTra.QuasaNex.Views.Account.Modals;
using Mopups.Services;

namespace GartaTra.Tests;

public class BackgroundTests
{
    /// <summary>
    /// The line the phone prints when the app opens its store page.
    /// </summary>
    const string StoreLink = "[phone] open URL https://store.example/android/gartatra";

    static JsonNode Published(GartaTra.StandInServer.Store store) => store.RemoteConfig["AppNewVersionRemoteConfig"];

    /// <summary>
    /// Fails the test when the condition is not met within ten seconds.
    /// </summary>
    static void Until(Func<bool> done) => Assert.True(SpinWait.SpinUntil(done, TimeSpan.FromSeconds(10)));

    /// <summary>
    /// No root marker is on this machine (the stand-in looks at the phone's fixed paths, which a test
    /// may not create), so only the clean path is run: start, sleep and resume go on.
    /// </summary>
    [Fact]
    public void OnACleanPhoneTheRootChecksLetTheAppGoOnAndOpenPayIsSetUp()
    {
        using var phone = new Phone();
        phone.App.WaitFor("page LoginPage");
        // Back sends the app to the background and Resume brings it back, so the checks of sleep
        // and resume both run.
        phone.App.Back();
        phone.App.Resume();
        phone.App.WaitFor("page LoginPage");
        Assert.Contains("the app goes to the background", phone.Output.ToString());
        Assert.Empty(phone.App.Errors);
        // OpenPay must be set up with these merchant values and in production mode.
        Assert.Equal("YOUR_MERCHANT_ID", CrossOpenpay.Current.MerchantId);
        Assert.True(CrossOpenpay.Current.IsProduction);
    }

    [Fact]
    public void ARequiredVersionAtStartBlocksTheAppUntilTheStoreOpens()
    {
        // Runs before the app starts, so the very first version check already sees a required
        // version.
        using var phone = new Phone((store, _) => Published(store)["IsRequired"] = true);
        var screen = phone.App.WaitFor("Para seguir usando GartaTra instala la versión más reciente.");
        Assert.Contains("popup NewVersionRequiredModal", screen);
        Assert.Contains("Actualización necesaria", screen);
        // With a required version the optional update link of the login is not shown.
        Assert.DoesNotContain("Actualiza tu app", screen);
        phone.App.Tap("Actualizar");
        Until(() => phone.Output.ToString().Contains(StoreLink));
    }

    /// <summary>A new version has another version name and a higher build; only a required one blocks.</summary>
    [Fact]
    public void OnlyAnotherVersionWithAHigherBuildCountsAsNewAndAnOptionalOneShowsTheLoginLink()
    {
        using var phone = new Phone();
        // At start the published version counts as new but optional, so the login shows its update
        // link.
        Assert.Contains("Actualiza tu app", phone.App.WaitFor("Actualiza tu app"));
        var published = Published(phone.Store);
        published["IsRequired"] = true;
        // Each pair is expected to miss one of the two conditions: the first keeps a high build,
        // the second keeps the name "3.2.0" but has build 1, so no resume may block.
        foreach (var (version, build) in new[] { ("1.0.0", 320), ("3.2.0", 1) })
        {
            published["Version"] = version;
            published["Build"] = build;
            phone.App.Back();
            phone.App.Resume();
            // A fixed wait, because the check is that the modal never shows and there is no text
            // to wait for.
            Thread.Sleep(1000);
            Assert.DoesNotContain("NewVersionRequiredModal", phone.App.Screen());
        }
        // Version is left at "3.2.0" from the loop; build 320 now meets both conditions, so the
        // modal must show.
        published["Build"] = 320;
        phone.App.Back();
        phone.App.Resume();
        phone.App.WaitFor("popup NewVersionRequiredModal");
    }

    [Fact]
    public void TheDashboardChecksForARequiredVersion()
    {
        using var phone = new Phone();
        phone.App.WaitFor("Actualiza tu app");
        // Set after the login has checked, so only the dashboard's own check can bring up the
        // modal.
        Published(phone.Store)["IsRequired"] = true;
        phone.SignIn();
        phone.App.WaitFor("popup NewVersionRequiredModal");
    }

    /// <summary>What the app's own stand-ins for analytics and crash reporting, and the stand-in server, print while act runs.</summary>
    internal static string Printed(Action act)
    {
        var seen = new StringWriter();
        var console = Console.Out;
        // Synchronized because the app and the server print from other threads while act runs.
        Console.SetOut(TextWriter.Synchronized(seen));
        try
        {
            act();
        }
        finally
        {
            // Put back in finally so an assertion failing inside act doesn't leave the console
            // captured for later tests.
            Console.SetOut(console);
        }
        return seen.ToString();
    }

    /// <summary>A picture Contentful doesn't have is reported to crash reporting; its slide still shows.</summary>
    [Fact]
    public void AfterAnUpdateTheOnboardingShowsItsSlidesWithTheirContentfulPictures()
    {
        var printed = Printed(() =>
        {
            using var phone = new Phone((store, data) =>
            {
                // Without this asset the third slide has no picture, which gives the null ImageUrl
                // and the crash report checked below.
                store.Content["assets"].AsObject().Remove("onboarding3");
                // Version-tracking preferences from an older build make this start count as the
                // first after an update.
                File.WriteAllText(Path.Combine(data, "preferences.json"),
                    """{"GartaTra.QuasaNex.microsoft.maui.essentials.versiontracking":{"VersionTracking.Versions":"0.9.0","VersionTracking.Builds":"1"}}""");
            });
            var screen = phone.App.WaitFor("1/3");
            Assert.Contains("popup OnboardingModal", screen);
            Assert.Contains("Simula tu préstamo", screen);
            // Reads the slides from the carousel of the one onboarding popup on the popup stack.
            var slides = (IEnumerable<OnBoardingViewItem>)MopupService.Instance.PopupStack.OfType<OnboardingModal>().Single()
                .FindByName<CarouselView>("carousel").ItemsSource;
            Assert.Equal(["https://images.contentful.example/gartatra/onboarding-empenos.png",
                "https://images.contentful.example/gartatra/onboarding-pagos.png", null], slides.Select(s => s.ImageUrl));
        });
        Assert.Contains("[crash]", printed);
    }

    [Fact]
    public void SignInIsReportedToAnalyticsAndTheDashboardShowsItsRemoteTexts()
    {
        var printed = Printed(() =>
        {
            using var phone = new Phone();
            phone.SignIn();
            phone.App.WaitFor("Este es el resumen de tus empeños.");
        });
        Assert.Contains("[analytics] login {platform=Android, screen_name=LOGIN}", printed);
        Assert.Contains("[analytics] screen_view {platform=Android, screen_name=TOP_TAP_EMPENOS}", printed);
    }
}
