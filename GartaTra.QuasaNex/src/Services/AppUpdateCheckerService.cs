/*
 * Decides from remote config whether a newer build exists and whether it is mandatory. A required
 * update gets a blocking modal; an optional one gets a local push notification or an in-app modal,
 * as chosen by the caller. Every config read goes through GetSettingsRemoteConfig, which fetches
 * and activates the remote config keyed by the model type's name. Whether a notice was already
 * given is kept in Preferences as JSON under the two public keys: one holds the version and build
 * last notified, the other the version, build and date of the last in-app modal. GoToStore opens
 * the store link for the current platform.
 */
using System.Linq;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;
using GartaTra.QuasaNex.Views.Account.Modals;
using GartaTra.Domain.Enums.Services;
using GartaTra.Domain.Interfaces.DependencyServices;
using GartaTra.Domain.Interfaces.DependencyServices.Firebase;
using GartaTra.Domain.Interfaces.DependencyServices.Notifications;
using GartaTra.Domain.Models.Firebase.AppNotification;
using GartaTra.Domain.Models.Firebase.RemoteConfig.AppNotification;
using GartaTra.Domain.Models.Firebase.RemoteConfig.Settings;
using Mopups.Pages;
using Mopups.Services;
using Newtonsoft.Json;

namespace GartaTra.QuasaNex.Services;

public static class AppUpdateCheckerService
{
  public const string NotificationWasDisplayedInCurrentVersion = nameof(NotificationWasDisplayedInCurrentVersion);
  public const string InAppWasDisplayedThisMonth = nameof(InAppWasDisplayedThisMonth);
 
  public static async Task UpdateAvailabilityCheck(NotificationType notificationType = default)
  {
    // The optional check below still runs after the required modal; a notification type not
    // matched by the switch shows nothing more.
    if (await IsNewVersionAvailableAndRequired())
    {
      await DisplayNewVersionRequiredModal();
    }

    if (await IsNewVersionAvailableButOptional())
    {
      switch (notificationType)
      {
        case NotificationType.PushNotification:
          await DisplayPushNotification();
          break;
        case NotificationType.InAppNotification:
          await DisplayInApp();
          break;
      }
    }
  }

  /// <summary>
  /// Each of these checks fetches the remote config twice, once in IsNewVersionAvailable and once
  /// in IsRequired.
  /// </summary>
  public static async Task<bool> IsNewVersionAvailableButOptional() => await IsNewVersionAvailable() && !(await IsRequired());

  public static async Task<bool> IsNewVersionAvailableAndRequired() => await IsNewVersionAvailable() && (await IsRequired());

  public static async Task GoToStore()
  {
    var storeUrl = string.Empty;
    var config = await GetSettingsRemoteConfig<AppNewVersionRemoteConfig>();
    var platform = DeviceInfo.Current.Platform;

    // On platforms other than iOS and Android, storeUrl stays empty and nothing is launched.
    if(platform.Equals(DevicePlatform.iOS)){
      if (config?.IOSStoreURL != null) storeUrl = config.IOSStoreURL;
    }

    if(platform.Equals(DevicePlatform.Android)){
      // A device with Huawei services prefers the Huawei store link and falls back to the Android
      // link when that link is null.
      if(IsHuaweiDeviceWithAppGallery() && config?.HuaweiStoreURL != null){
        storeUrl = config.HuaweiStoreURL;
      }
      else if (config?.AndroidStoreURL != null) storeUrl = config.AndroidStoreURL;
    }

    if (!string.IsNullOrEmpty(storeUrl))
    {
      await Launcher.OpenAsync(storeUrl);
    }
  }

  private static async Task DisplayNewVersionRequiredModal()
  {
    // Pushing only when no such modal is already on the popup stack keeps repeated checks from
    // stacking copies.
    if (MopupService.Instance.PopupStack.All(x => x is not NewVersionRequiredModal))
    {
      await MopupService.Instance.PushAsync(new NewVersionRequiredModal());
    }
  }

  private static async Task DisplayPushNotification()
  {
    var remoteConfig = await GetSettingsRemoteConfig<AppNewVersionRemoteConfig>();
    var localNotificationManager = DependencyService.Get<ILocalNotificationService>();

    // Proceeds only when no notification is currently active and the config supplies both a
    // version and a build.
    if (!await localNotificationManager.HasActiveNotification() && remoteConfig?.Version is string version && remoteConfig?.Build is long build)
    {
      // The notification should be displayed only on the version when the update becomes available
      var notificationWasDisplayed = LocalNotificationWasDisplayed(version, build);

      if (!notificationWasDisplayed)
      {
        var versionTracking = VersionTracking.Default;
        
        // If is first installation, don't show notification
        if (versionTracking.IsFirstLaunchEver)
        {
          // Because this stores the installed version rather than the remote one, a later launch
          // will find a mismatch and treat the update as not yet notified.
          SetLocalNotificationToPreferences(versionTracking.CurrentVersion, long.Parse(versionTracking.CurrentBuild));
        }
        else 
        {
          var settingsRemoteConfig = await GetSettingsRemoteConfig<NewVersionNotificationRemoteConfig>();
          // The record is saved before the notification is displayed.
          SetLocalNotificationToPreferences(version, build);
          localNotificationManager.DisplayPushNotification(settingsRemoteConfig?.Push?.Title ?? string.Empty, settingsRemoteConfig?.Push?.Content ?? string.Empty);
        }
      }
    }
  }

  private static async Task DisplayInApp()
  {
    var settingsRemoteConfig = await GetSettingsRemoteConfig<NewVersionNotificationRemoteConfig>();

    var versionTracking = VersionTracking.Default;

    // Do not send if no data has been configured
    if (settingsRemoteConfig?.InApp?.DisplayAfterDays is not int displayAfterDays)
    {
      return;
    }

    // The due check compares against the installed version and build, not the remote ones.
    var inAppNoticeDue = IsInAppNoticeDue(settingsRemoteConfig.InApp.DisplayAfterDays, versionTracking.CurrentVersion, long.Parse(versionTracking.CurrentBuild));

    if (inAppNoticeDue)
    {
      if (MopupService.Instance.PopupStack.All(x => x is not InAppNewVersionNotificationModal))
      {
        // The display is recorded before the modal is pushed.
        SetInAppToPreferences(versionTracking.CurrentVersion, long.Parse(versionTracking.CurrentBuild));
        await MopupService.Instance.PushAsync(new InAppNewVersionNotificationModal());
      }
    }
  }

  private static bool LocalNotificationWasDisplayed(string version, long build)
  {
    // When the key is missing, the fallback is a serialized empty record, whose Version will not
    // match, so the result is false.
    var settingsNotificationDisplayed = Preferences.Default.Get(NotificationWasDisplayedInCurrentVersion, JsonConvert.SerializeObject(new NotificationDisplayed()));

    var notificationDisplayed = JsonConvert.DeserializeObject<NotificationDisplayed>(settingsNotificationDisplayed);

    // A stored JSON null deserializes to null, and the code then treats it as not displayed.
    if (notificationDisplayed == null) notificationDisplayed = new NotificationDisplayed() { NotificationWasDisplayed = false };

    // It should display the notification for each new version
    if (notificationDisplayed.Version != version
      || notificationDisplayed.Build != build)
    {
      notificationDisplayed.NotificationWasDisplayed = false;
    }

    return notificationDisplayed.NotificationWasDisplayed;
  }
  
  private static void SetLocalNotificationToPreferences(string version, long build)
  {
    var notificationWasDisplayedInCurrentVersion = new NotificationDisplayed()
    {
      Version = version,
      Build = build,
      NotificationWasDisplayed = true
    };

    var serializedNotificationWasDisplayedInCurrentVersion = JsonConvert.SerializeObject(notificationWasDisplayedInCurrentVersion);

    Preferences.Set(NotificationWasDisplayedInCurrentVersion, serializedNotificationWasDisplayedInCurrentVersion);
  }

  private static bool IsInAppNoticeDue(int displayAfterDays, string version, long build)
  {
    var settingsInAppDisplayed = Preferences.Get(InAppWasDisplayedThisMonth, JsonConvert.SerializeObject(new InAppDisplayed()));

    var inAppDisplayed = JsonConvert.DeserializeObject<InAppDisplayed>(settingsInAppDisplayed) ?? new InAppDisplayed();

    // Both a waiting period and a version change are required. For example, with 7 days
    // configured, a stored date 10 days ago, stored "2.1" build 40 and installed "2.1" build 41:
    // 10 >= 7 and 41 > 40, so the modal is due. Days counts whole days only, so 6 days and 23
    // hours counts as 6.
    return (DateTime.Now - inAppDisplayed.DateDisplayed).Days >= displayAfterDays && (inAppDisplayed.Version != version || build > inAppDisplayed.Build);
  }

  /// <summary>
  /// When no date is passed, the current local time is stored.
  /// </summary>
  private static void SetInAppToPreferences(string version, long build, DateTime? dateTime = default)
  {
    var inAppWasDisplayedThisMonth = new InAppDisplayed()
    {
      Version = version,
      Build = build,
      DateDisplayed = dateTime ?? DateTime.Now,
    };

    var serializedInAppWasDisplayedThisMonth = JsonConvert.SerializeObject(inAppWasDisplayedThisMonth);
    Preferences.Set(InAppWasDisplayedThisMonth, serializedInAppWasDisplayedThisMonth);
  }
  
  private static async Task<bool> IsNewVersionAvailable()
  {
    var remoteConfig = await GetSettingsRemoteConfig<AppNewVersionRemoteConfig>();
    var versionTracking = VersionTracking.Default;

    var currentVersion = versionTracking.CurrentVersion;
    // CurrentBuild must parse as a long; otherwise long.Parse throws.
    var currentBuild = long.Parse(versionTracking.CurrentBuild);

    // Both conditions must hold. Installed "3.0" build 50 against remote "3.1" build 55 gives
    // true; remote "3.0" build 55 gives false because the version strings match.
    return currentVersion != remoteConfig.Version
      && currentBuild < remoteConfig.Build;
  }

  private static async Task<bool> IsRequired()
  {
    var settingsRemoteConfig = await GetSettingsRemoteConfig<AppNewVersionRemoteConfig>();

    return settingsRemoteConfig.IsRequired;
  }

  private static bool IsHuaweiDeviceWithAppGallery() => DependencyService.Get<IHmsService>().AreHMSServicesAvailable();

  /// <summary>
  /// Both the service and the config are resolved again on every call.
  /// </summary>
  private static Task<T> GetSettingsRemoteConfig<T>() => DependencyService.Get<IFirebaseRemoteConfig>().FetchActivateAndGetAsync<T>(typeof(T).Name);
}
