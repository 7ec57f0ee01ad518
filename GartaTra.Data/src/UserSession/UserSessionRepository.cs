/*
 * Keeps session values in MAUI secure storage, each under its enum member's name, and exposes the
 * customer management client it was given. Single reads pass exceptions through, while saves turn
 * them into false. The batch read gives all values or none. The batch save writes in order and
 * stops at the first failed write, leaving earlier writes stored.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GartaTra.Domain.Enums.Storage;
using GartaTra.Domain.Interfaces.Network.CustomerManagement;
using GartaTra.Domain.Interfaces.Sources;
using Microsoft.Maui.Storage;

namespace GartaTra.Data.UserSession
{
    /// <summary>
    /// User session source: holds the customer management API it is given and keeps each session
    /// value in secure storage under its key's name.
    /// </summary>
    public class UserSessionRepository : IUserSessionSource
    {
        public ICustomerManagementApi CustomerManagementApi { get; set; }

        public UserSessionRepository(ICustomerManagementApi customerManagementApi)
        {
            CustomerManagementApi = customerManagementApi;
        }

        /// <summary>
        /// Username and UserName are one enum value, so both reach the same entry.
        /// </summary>
        public Task<string> GetSecureStorageValue(SecureStorageKeys key) =>
            SecureStorage.Default.GetAsync(key.ToString());

        public async Task<(bool, List<(SecureStorageKeys, string)>)> GetSecureStorageValues(SecureStorageKeys[] keys)
        {
            var values = new List<(SecureStorageKeys, string)>();
            try
            {
                foreach (var key in keys)
                {
                    values.Add((key, await SecureStorage.Default.GetAsync(key.ToString())));
                }
            }
            catch (Exception)
            {
                // Values read before the failure are dropped; a null keys array also lands here.
                return (false, new List<(SecureStorageKeys, string)>());
            }

            return (true, values);
        }

        public async Task<bool> SaveSecureStorageValue(SecureStorageKeys key, string value)
        {
            try
            {
                await SecureStorage.Default.SetAsync(key.ToString(), value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<bool> SaveSecureStorageValues((SecureStorageKeys, string)[] values)
        {
            foreach (var (key, value) in values)
            {
                // With three pairs and the second failing, the first stays saved and the third is
                // never tried.
                if (!await SaveSecureStorageValue(key, value))
                    return false;
            }

            return true;
        }

        public bool RemoveSecureStorageValue(SecureStorageKeys key) =>
            SecureStorage.Default.Remove(key.ToString());
    }
}
