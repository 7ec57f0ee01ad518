// Stand-in for RootJailbreakDetection (root/jailbreak detection for phones; not served here): only
// IRootJailbreakDetector, RootJailberakDetectorService (sic, as MauiProgram names it), Exploit and
// RootJailbreakDetectorException, as App.xaml.cs and MauiProgram.cs (GartaTra.QuasaNex) use them. It looks on
// this machine for the files a rooted Android phone has (su binaries, root manager apps) and
// reports each one found; a machine with none of them is not rooted.
using RootJailbreakDetection.Interfaces;
using RootJailbreakDetection.Models;

namespace RootJailbreakDetection.Models
{
    public enum VulnerabilityType
    {
        SuBinary,
        RootManagementApp
    }

    public class Exploit
    {
        public string Path { get; set; }
        public VulnerabilityType VulnerabilityType { get; set; }
    }
}

namespace RootJailbreakDetection.Exceptions
{
    public class RootJailbreakDetectorException : Exception
    {
        public RootJailbreakDetectorException(Exception innerException)
            : base("The device is rooted or jailbroken. " + innerException.Message, innerException)
        {
        }
    }
}

namespace RootJailbreakDetection.Interfaces
{
    public interface IRootJailbreakDetector
    {
        bool IsSupported();

        Task<(bool isRootedOrJailBroken, IEnumerable<Exploit> exploits, IEnumerable<string> warnings)> IsRootedOrJailbrokenAsync();
    }
}

namespace RootJailbreakDetection
{
    public class RootJailberakDetectorService : IRootJailbreakDetector
    {
        private static readonly (string Path, VulnerabilityType Type)[] Markers =
        {
            ("/system/bin/su", VulnerabilityType.SuBinary),
            ("/system/xbin/su", VulnerabilityType.SuBinary),
            ("/sbin/su", VulnerabilityType.SuBinary),
            ("/system/su", VulnerabilityType.SuBinary),
            ("/system/bin/.ext/.su", VulnerabilityType.SuBinary),
            ("/system/bin/failsafe/su", VulnerabilityType.SuBinary),
            ("/system/sd/xbin/su", VulnerabilityType.SuBinary),
            ("/data/local/su", VulnerabilityType.SuBinary),
            ("/data/local/bin/su", VulnerabilityType.SuBinary),
            ("/data/local/xbin/su", VulnerabilityType.SuBinary),
            ("/su/bin/su", VulnerabilityType.SuBinary),
            ("/system/app/Superuser.apk", VulnerabilityType.RootManagementApp),
            ("/system/app/SuperSU.apk", VulnerabilityType.RootManagementApp),
            ("/data/adb/magisk", VulnerabilityType.RootManagementApp)
        };

        public bool IsSupported() => true;

        public Task<(bool isRootedOrJailBroken, IEnumerable<Exploit> exploits, IEnumerable<string> warnings)> IsRootedOrJailbrokenAsync()
        {
            var exploits = Markers
                .Where(marker => File.Exists(marker.Path) || Directory.Exists(marker.Path))
                .Select(marker => new Exploit { Path = marker.Path, VulnerabilityType = marker.Type })
                .ToList();
            return Task.FromResult((exploits.Count > 0, (IEnumerable<Exploit>)exploits, Enumerable.Empty<string>()));
        }
    }
}
