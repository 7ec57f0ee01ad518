/*
 * Manages the signed-in user's session data. StartSession looks the client up by email, then by
 * the returned client id, and flattens the profile into strings such as the username, the address,
 * names and dates. It writes them in one batch to secure storage through the session source.
 * Readers fetch those keys back, either one at a time as (status, value) tuples or as key sets
 * mapped into UserProfile or EssentialUserInfo. Load flags live in Preferences under enum member
 * names, so the Clean methods and Get/SetStartLoadStatus share the same keys.
 */
using System.Globalization;
using Microsoft.Maui.Storage;
using GartaTra.Domain.Enums.Storage;
using GartaTra.Domain.Exceptions;
using GartaTra.Domain.Interfaces.Sources;
using GartaTra.Domain.Interfaces.UseCases;
using GartaTra.Domain.Models.Network.Response;
using GartaTra.Domain.Models.Profile;

namespace GartaTra.UseCases.UserSession;

public class UserSessionUseCases : IUserSessionUseCases
{
    private readonly IUserSessionSource _userSessionSource;

    public UserSessionUseCases(IUserSessionSource userSessionSource)
    {
        _userSessionSource = userSessionSource;
    }

    public async Task<bool> SaveRememberedEmailAddress(string email) =>
        await _userSessionSource.SaveSecureStorageValue(SecureStorageKeys.RememberEmailAddress, email);

    public async Task<(bool status, string? emailAddress)> GetRememberedEmailAddress() =>
        await GetValueFromSecureStorage(SecureStorageKeys.RememberEmailAddress);

    public bool RemoveRememberedEmailAddress() =>
        _userSessionSource.RemoveSecureStorageValue(SecureStorageKeys.RememberEmailAddress);

    public async Task<(bool status, string errorMessage)> StartSession(string email, string sessionCognito)
    {
        var (userData, error) = await _userSessionSource.CustomerManagementApi.GetUserDataByEmail(email, sessionCognito);
        // The id from the first lookup feeds the second call; a missing id or any error stops
        // here, and the message is null when only the id is missing.
        if (userData?.Client?.ClientId is not { } idClient || error is not null)
            return (false, error?.ErrorDescription);

        var (clientResponse, newError) = await _userSessionSource.CustomerManagementApi.GetUserDataByIdClient(idClient);
        if (clientResponse?.Client is not { } client || newError is not null)
            return (false, newError?.ErrorDescription);

        // Only the first address is used; with no address at all FormatAddress still yields the
        // country text alone.
        var formattedAddress = FormatAddress(client.Contact?.AddressList?.Addresses?.FirstOrDefault());
        var username = FormatUsername(client);

        // From here the status reflects only whether the batch save succeeded.
        var result = await SaveSessionData(email, idClient, sessionCognito, client, username, formattedAddress);
        return (result, null);
    }

    public void CleanLoadedPawns()
    {
        // Writes false under every member name of TypeLoadPawns.
        SetFalsePreferences<TypeLoadPawns>();
    }


    public void CleanStartLoadSession()
    {
        // Enum.GetNames gives the same strings as ToString on a member, so this resets exactly the
        // keys SetStartLoadStatus writes.
        SetFalsePreferences<StartLoadSession>();
    }

    public async Task<(bool status, string errorMessage)> ChangePassword(string email, string oldAuth, string newAuth)
    {
        var (response, error) =
            await _userSessionSource.CustomerManagementApi.ChangePassword(email, oldAuth, newAuth);
        // An error object counts only when it carries a description; otherwise the response code
        // decides.
        if (error?.ErrorDescription is not null)
        {
            return (false, error.ErrorDescription);
        }

        // Code "0" is the only success; any other code or a missing response returns the response
        // message, which may be null.
        if (response?.Response?.Code is "0")
        {
            return (true, default!);
        }

        return (false, response?.Response?.Message);
    }

    public async Task<UserProfile> GetCompleteUserInfo()
    {
        // A failed read throws SecureStorageException out of this method; keys absent from the
        // result become empty strings.
        var values = await GetSecureStorageValuesAsync(SecureStorageKeysManager.CompleteUserInfo);
        return new UserProfile
            {
                Email = values.FirstOrDefault(item => item.Key == SecureStorageKeys.Email).Value ?? string.Empty,
                IdClient = values.FirstOrDefault(item => item.Key == SecureStorageKeys.IdClient).Value ?? string.Empty,
                NoCredential = values.FirstOrDefault(item => item.Key == SecureStorageKeys.NoCredential).Value ?? string.Empty,
                Username = values.FirstOrDefault(item => item.Key == SecureStorageKeys.Username).Value ?? string.Empty,
                Address = values.FirstOrDefault(item => item.Key == SecureStorageKeys.Address).Value ?? string.Empty,
                FirstName = values.FirstOrDefault(item => item.Key == SecureStorageKeys.FirstName).Value ?? string.Empty,
                LastName = values.FirstOrDefault(item => item.Key == SecureStorageKeys.LastName).Value ?? string.Empty,
                MotherLastName = values.FirstOrDefault(item => item.Key == SecureStorageKeys.MotherLastName).Value ?? string.Empty,
                LastNames = values.FirstOrDefault(item => item.Key == SecureStorageKeys.LastNames).Value ?? string.Empty,
                RegistrationDate = values.FirstOrDefault(item => item.Key == SecureStorageKeys.RegistrationDate).Value ?? string.Empty,
                CellPhone = values.FirstOrDefault(item => item.Key == SecureStorageKeys.CellPhone).Value ?? string.Empty,
                Gender = values.FirstOrDefault(item => item.Key == SecureStorageKeys.Gender).Value ?? string.Empty,
                BirthDate = values.FirstOrDefault(item => item.Key == SecureStorageKeys.BirthDate).Value ?? string.Empty,
                Capacity = values.FirstOrDefault(item => item.Key == SecureStorageKeys.Capacity).Value ?? string.Empty,
                FicoScore = values.FirstOrDefault(item => item.Key == SecureStorageKeys.FicoScore).Value ?? string.Empty
            };
    }

    public async Task<EssentialUserInfo> GetEssentialUserInfo()
    {
        // Reads only the three keys in the essential set, so the lookups never need any other
        // entry.
        var values = await GetSecureStorageValuesAsync(SecureStorageKeysManager.EssentialUserInfo);
        return new EssentialUserInfo
            {
                Email = values.FirstOrDefault(item => item.Key == SecureStorageKeys.Email).Value ?? string.Empty,
                Username = values.FirstOrDefault(item => item.Key == SecureStorageKeys.Username).Value ?? string.Empty,
                FirstName = values.FirstOrDefault(item => item.Key == SecureStorageKeys.FirstName).Value ?? string.Empty
            };
    }

    public void SetStartLoadStatus(StartLoadSession startLoadSession, bool status)
    {
        Preferences.Set(startLoadSession.ToString(), status);
    }

    public bool GetStartLoadStatus(StartLoadSession startLoadSession)
    {
        // A flag that was never set reads as false.
        return Preferences.Get(startLoadSession.ToString(), false);
    }

    public async Task<(bool status, string? value)> GetEmail() =>
        await GetValueFromSecureStorage(SecureStorageKeys.Email);

    public async Task<(bool status, string? value)> GetIdClient() =>
        await GetValueFromSecureStorage(SecureStorageKeys.IdClient);

    public async Task<(bool status, string? value)> GetNoCredential() =>
        await GetValueFromSecureStorage(SecureStorageKeys.NoCredential);

    public async Task<(bool status, string? value)> GetUsername() =>
        await GetValueFromSecureStorage(SecureStorageKeys.Username);

    public async Task<(bool status, string? value)> GetSessionCognito() =>
        await GetValueFromSecureStorage(SecureStorageKeys.SessionCognito);

    /// <summary>
    /// T must be an enum type, since Enum.GetNames throws ArgumentException for any other type.
    /// </summary>
    private static void SetFalsePreferences<T>()
    {
        var names = Enum.GetNames(typeof(T));
        foreach (var name in names)
        {
            Preferences.Set(name, false);
        }
    }

    private static string FormatAddress(Address? address)
    {
        var addressParts = new[]
        {
            address?.StreetName,
            !string.IsNullOrEmpty(address?.ExteriorNumber) ? $"No. {address?.ExteriorNumber}" : null,
            address?.Neighborhood,
            address?.Municipality,
            address?.PostalCode,
            address?.State,
            "MÉXICO"
        };
    
        // Blank parts are dropped so no double spaces appear; for example street "Calle A", number
        // "12", no neighborhood, municipality "Centro", postal code "01000", state "Estado" gives
        // "Calle A No. 12 Centro 01000 Estado MÉXICO".
        return string.Join(" ", addressParts.Where(part => !string.IsNullOrWhiteSpace(part)));
    }
    
    private static string FormatUsername(ClientEltenor client)
    {
        var usernameParts = new[] { client.FirstName, client.LastName, client.MotherLastName };
        // Blank name parts are skipped, so first name "F", no last name and mother's last name "M"
        // give "F M".
        return string.Join(" ", usernameParts.Where(name => !string.IsNullOrWhiteSpace(name)));
    }

    private async Task<bool> SaveSessionData(string email, string idClient, string sessionCognito, ClientEltenor client, string username, string formattedAddress)
    {
        // Missing fields are stored as empty strings rather than omitted, so every key exists
        // after a successful save; LastNames is not filtered, so a null last name with mother's
        // last name "M" stores " M".
        var values = new[]
        {
            (SecureStorageKeys.Email, email),
            (SecureStorageKeys.IdClient, idClient),
            (SecureStorageKeys.SessionCognito, sessionCognito),
            (SecureStorageKeys.NoCredential, client.CredentialNumber ?? string.Empty),
            (SecureStorageKeys.Username, username),
            (SecureStorageKeys.Address, formattedAddress),
            (SecureStorageKeys.FirstName, client.FirstName ?? string.Empty),
            (SecureStorageKeys.LastName, client.LastName ?? string.Empty),
            (SecureStorageKeys.MotherLastName, client.MotherLastName ?? string.Empty),
            (SecureStorageKeys.LastNames, $"{client.LastName ?? string.Empty} {client.MotherLastName ?? string.Empty}"),
            (SecureStorageKeys.RegistrationDate, client.RegistrationDate?.ToString("yyyy-MM-dd") ?? string.Empty),
            (SecureStorageKeys.CellPhone, client.Contact?.PhoneList?.Phone?.FirstOrDefault()?.PhoneNumber ?? string.Empty),
            (SecureStorageKeys.Gender, client.Gender ?? string.Empty),
            (SecureStorageKeys.BirthDate, client.BirthDate?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) ?? string.Empty),
            (SecureStorageKeys.Capacity, client.OverCapacity?.ToString() ?? string.Empty),
            (SecureStorageKeys.FicoScore, client.MidasRating?.ToString() ?? string.Empty)
        };
        // All sixteen pairs go to the source in one call, and its boolean becomes the StartSession
        // status.
        return await _userSessionSource.SaveSecureStorageValues(values);
    }

    private async Task<Dictionary<SecureStorageKeys, string>> GetSecureStorageValuesAsync(SecureStorageKeys[] keys)
    {
        var (success, entries) = await _userSessionSource.GetSecureStorageValues(keys);
        if (!success)
        {
            throw new SecureStorageException("Error obtaining values from secure storage.");
        }
        // The source returns pairs; if any key came back twice, ToDictionary would throw
        // ArgumentException.
        return entries.ToDictionary(v => v.Item1, v => v.Item2);
    }
    
    public async Task<(bool status, string? value)> GetValueFromSecureStorage(SecureStorageKeys key)
    {
        var storedValue = await _userSessionSource.GetSecureStorageValue(key);
        // Only null counts as absent, so an empty string saved by SaveSessionData reads back as
        // (true, "").
        return storedValue is not null ? (true, storedValue) : (false, null);
    }
}
