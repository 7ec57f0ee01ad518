namespace GartaTra.QuasaNex.Helpers;

public static class PermissionsHelper
{
    /// <summary>
    /// Whether the app may save to the phone's storage (a screenshot to the gallery); asks the user
    /// when not granted yet.
    /// </summary>
    public static async Task<bool> HasStorageWritePermissions()
    {
        var status = await Permissions.CheckStatusAsync<Permissions.StorageWrite>();
        if (status != PermissionStatus.Granted)
            status = await Permissions.RequestAsync<Permissions.StorageWrite>();

        return status == PermissionStatus.Granted;
    }
}
