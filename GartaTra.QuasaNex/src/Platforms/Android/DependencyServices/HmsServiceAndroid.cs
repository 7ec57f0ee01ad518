using GartaTra.Domain.Interfaces.DependencyServices;

namespace GartaTra.QuasaNex.Platforms.Android.DependencyServices;

/// <summary>
/// Huawei Mobile Services: present only on Huawei phones, whose maker the device reports.
/// </summary>
public class HmsServiceAndroid : IHmsService
{
    public bool AreHMSServicesAvailable() => string.Equals(DeviceInfo.Current.Manufacturer, "HUAWEI", StringComparison.OrdinalIgnoreCase);
}
