namespace GartaTra.Domain.Interfaces.DependencyServices
{
    /// <summary>
    /// Huawei Mobile Services on the device.
    /// </summary>
    public interface IHmsService
    {
        /// <summary>
        /// True where the device has Huawei's services (and so its app store).
        /// </summary>
        bool AreHMSServicesAvailable();
    }
}
