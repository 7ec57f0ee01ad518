using GartaTra.Domain.Enums.Storage;
using GartaTra.Domain.Models.Profile;

namespace GartaTra.Domain.Interfaces.UseCases
{
    /// <summary>
    /// The signed-in user's session: values kept in secure storage, once-per-session flags kept in
    /// Preferences. Each getter returns (status, value), status false where nothing is stored.
    /// </summary>
    public interface IUserSessionUseCases
    {
        /// <summary>
        /// Loads the client of the e-mail from customer management and stores the session.
        /// </summary>
        Task<(bool status, string errorMessage)> StartSession(string email, string sessionCognito);

        Task<(bool status, string errorMessage)> ChangePassword(string email, string oldAuth, string newAuth);

        Task<bool> SaveRememberedEmailAddress(string email);

        Task<(bool status, string? emailAddress)> GetRememberedEmailAddress();

        bool RemoveRememberedEmailAddress();

        Task<UserProfile> GetCompleteUserInfo();

        Task<EssentialUserInfo> GetEssentialUserInfo();

        Task<(bool status, string? value)> GetEmail();

        Task<(bool status, string? value)> GetIdClient();

        Task<(bool status, string? value)> GetNoCredential();

        Task<(bool status, string? value)> GetUsername();

        Task<(bool status, string? value)> GetSessionCognito();

        Task<(bool status, string? value)> GetValueFromSecureStorage(SecureStorageKeys key);

        void SetStartLoadStatus(StartLoadSession startLoadSession, bool status);

        bool GetStartLoadStatus(StartLoadSession startLoadSession);

        void CleanLoadedPawns();

        void CleanStartLoadSession();
    }
}
