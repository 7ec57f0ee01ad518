namespace GartaTra.QuasaNex.Platforms.Android.DependencyServices;

/// <summary>
/// Opens a document the app received (a PDF: receipt, statement, reference) in the phone's viewer:
/// it is written to the temporary folder (the app's cache on the phone) and handed to the device's
/// viewer.
/// </summary>
public class DataViewerAndroid
{
    public async Task ShowPdf(string fileName, byte[] content)
    {
        var path = Path.Combine(Path.GetTempPath(), fileName + ".pdf");
        await File.WriteAllBytesAsync(path, content);
        await Launcher.Default.OpenAsync(new OpenFileRequest(fileName, new ReadOnlyFile(path, "application/pdf")));
    }

    /// <summary>
    /// The same, for a PDF sent as Base64 text.
    /// </summary>
    public Task ShowPdf(string fileName, string base64Content) => ShowPdf(fileName, Convert.FromBase64String(base64Content));
}
