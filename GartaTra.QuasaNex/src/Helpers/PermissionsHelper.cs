namespace GartaTra.QuasaNex.Helpers;

public static class PermissionsHelper
{
    /// <summary>
    /// The phone's permission to write to its storage: MAUI's own, which the platform answers; a
    /// platform MAUI has no answer for (plain net10.0, where the host is the phone) sets its own.
    /// </summary>
    public static Permissions.BasePermission StorageWrite { get; set; } = new Permissions.StorageWrite();

    /// <summary>
    /// Whether the app may save to the phone's storage (a screenshot to the gallery); asks the user
    /// when not granted yet.
    /// </summary>
    public static async Task<bool> HasStorageWritePermissions()
    {
        var status = await StorageWrite.CheckStatusAsync();
        if (status != PermissionStatus.Granted)
            status = await StorageWrite.RequestAsync();

        return status == PermissionStatus.Granted;
    }
}
