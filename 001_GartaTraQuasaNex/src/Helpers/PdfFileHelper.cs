namespace GartaTra.QuasaNex.Helpers;

/// <summary>
/// Shows a PDF the services sent: it is written to the temporary folder (the app's cache on the
/// phone) and handed to the device's viewer.
/// </summary>
public static class PdfFileHelper
{
    public static async Task OpenPdf(string fileName, byte[] content)
    {
        var path = Path.Combine(Path.GetTempPath(), fileName + ".pdf");
        await File.WriteAllBytesAsync(path, content);
        await Launcher.Default.OpenAsync(new OpenFileRequest(fileName, new ReadOnlyFile(path, "application/pdf")));
    }

    /// <summary>
    /// The same, for a PDF sent as Base64 text.
    /// </summary>
    public static Task OpenPdf(string fileName, string base64Content) => OpenPdf(fileName, Convert.FromBase64String(base64Content));
}
