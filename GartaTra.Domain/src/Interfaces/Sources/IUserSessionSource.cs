using GartaTra.Domain.Enums.Storage;
using GartaTra.Domain.Interfaces.Network.CustomerManagement;

namespace GartaTra.Domain.Interfaces.Sources
{
    /// <summary>
    /// Customer management and secure storage, where each value is kept under its key's name.
    /// </summary>
    public interface IUserSessionSource
    {
        ICustomerManagementApi CustomerManagementApi { get; }

        /// <summary>
        /// The stored value, or null.
        /// </summary>
        Task<string> GetSecureStorageValue(SecureStorageKeys key);

        /// <summary>
        /// (false, empty) when any read fails.
        /// </summary>
        Task<(bool, List<(SecureStorageKeys, string)>)> GetSecureStorageValues(SecureStorageKeys[] keys);

        Task<bool> SaveSecureStorageValue(SecureStorageKeys key, string value);

        Task<bool> SaveSecureStorageValues((SecureStorageKeys, string)[] values);

        bool RemoveSecureStorageValue(SecureStorageKeys key);
    }
}
