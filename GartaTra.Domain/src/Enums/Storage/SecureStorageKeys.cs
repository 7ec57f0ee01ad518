namespace GartaTra.Domain.Enums.Storage
{
    /// <summary>
    /// Secure storage keys; a value is stored under its key's name.
    /// </summary>
    public enum SecureStorageKeys
    {
        Email,
        IdClient,
        SessionCognito,
        NoCredential,
        Username,
        /// <summary>
        /// The same key as Username, under the name the shell header used.
        /// </summary>
        UserName = Username,
        Address,
        FirstName,
        LastName,
        MotherLastName,
        LastNames,
        RegistrationDate,
        CellPhone,
        Gender,
        BirthDate,
        Capacity,
        FicoScore,
        RememberEmailAddress
    }

    /// <summary>
    /// The sets of keys read together.
    /// </summary>
    public static class SecureStorageKeysManager
    {
        public static readonly SecureStorageKeys[] CompleteUserInfo =
        [
            SecureStorageKeys.Email, SecureStorageKeys.IdClient, SecureStorageKeys.NoCredential,
            SecureStorageKeys.Username, SecureStorageKeys.Address, SecureStorageKeys.FirstName,
            SecureStorageKeys.LastName, SecureStorageKeys.MotherLastName, SecureStorageKeys.LastNames,
            SecureStorageKeys.RegistrationDate, SecureStorageKeys.CellPhone, SecureStorageKeys.Gender,
            SecureStorageKeys.BirthDate, SecureStorageKeys.Capacity, SecureStorageKeys.FicoScore
        ];

        public static readonly SecureStorageKeys[] EssentialUserInfo =
        [
            SecureStorageKeys.Email, SecureStorageKeys.Username, SecureStorageKeys.FirstName
        ];
    }
}
