/*
 * Forces the app to the light theme, makes the shell the main page, and runs a root or jailbreak
 * check on start, resume and sleep that throws when the device is flagged. On start it also
 * initializes Openpay where supported, and on both start and resume it queues an update alert on
 * the main thread. Start failures inside the try are sent to Firebase crash reporting.
 */
using GartaTra.QuasaNex.Services;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Interfaces.DependencyServices.Firebase;
using GartaTra.Openpay;
using RootJailbreakDetection.Exceptions;
using RootJailbreakDetection.Interfaces;
using RootJailbreakDetection.Models;
using Exception = System.Exception;

namespace GartaTra.QuasaNex;

public partial class App : Application
{
	public App()
	{
		InitializeComponent();

		if (Current != null)
		{
			Current.UserAppTheme = AppTheme.Light;
			// Reapplies Light on every system theme change, so a switch to dark mode never takes
			// effect.
			RequestedThemeChanged += new EventHandler<AppThemeChangedEventArgs>((s, e) =>
			{
				Current!.UserAppTheme = AppTheme.Light;
			});
		}

		this.MainPage = new AppShell();
	}

	protected override async void OnStart()
	{
		await DetectedIntentRooted();

		base.OnStart();
		try
		{
			#region OPENPAY
			if (CrossOpenpay.IsSupported)
			{
				CrossOpenpay.Current.Initialize(
					"YOUR_MERCHANT_ID",
					"YOUR_PUBLIC_API_KEY",
					true
				);
			}
			#endregion

			MainThread.BeginInvokeOnMainThread(async () =>
			{
				await AppUpdateCheckerService.UpdateAvailabilityCheck(NotificationType.Alert);
			});
		}
		catch (Exception exception)
		{
			var manager = DependencyService.Get<IFirebaseCrashReporting>();
			manager?.Report(exception);
		}
	}

	protected override async void OnResume()
	{
		await DetectedIntentRooted();
		
		MainThread.BeginInvokeOnMainThread(async () =>
		{
			await AppUpdateCheckerService.UpdateAvailabilityCheck(NotificationType.Alert);
		});
	}

	protected override async void OnSleep()
	{
		await DetectedIntentRooted();

		base.OnSleep();
	}

	private static async Task DetectedIntentRooted()
	{
		var rootJailbreakDetector = DependencyService.Get<IRootJailbreakDetector>();
		// Returns without checking when no detector is registered or the platform is unsupported.
		if (rootJailbreakDetector != null)
		{
			if (!rootJailbreakDetector.IsSupported()) return;
			var (isRootedOrJailBroken, exploits, warnings) = await rootJailbreakDetector.IsRootedOrJailbrokenAsync();

			if (isRootedOrJailBroken)
			{
				var details = string.Empty;
				// Only exploits with a non-empty path are listed; two exploits, one pathless,
				// yield one "PATH: …, Vulnerability: …; " entry.
				foreach (Exploit exploit in exploits)
				{
					if (!string.IsNullOrEmpty(exploit.Path))
					{
						details += $"PATH: {exploit.Path}, Vulnerability: {exploit.VulnerabilityType}; ";
					}
				}

				throw new RootJailbreakDetectorException(new Exception(details));
			}
		}
	}
}
