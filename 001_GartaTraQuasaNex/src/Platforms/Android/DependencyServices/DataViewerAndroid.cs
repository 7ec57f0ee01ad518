namespace GartaTra.QuasaNex.Platforms.Android.DependencyServices;

/// <summary>
/// Opens a document the app received (a Base64 PDF: receipt, statement, reference) in the phone's
/// viewer: the file is saved first, then handed to the viewer, which the host's console shows.
/// </summary>
public class DataViewerAndroid
{
    public async Task<string> ShowPdf(string base64Pdf, string fileName)
    {
        var path = Path.Combine(Path.GetTempPath(), fileName);
        await File.WriteAllBytesAsync(path, Convert.FromBase64String(base64Pdf));
        Console.WriteLine($"[phone] view PDF {path}");
        return path;
    }
}
