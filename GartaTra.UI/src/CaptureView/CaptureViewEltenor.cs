namespace GartaTra.UI.CaptureView;

/// <summary>
/// Container whose content can be saved as a picture: Capture asks the platform handler to draw it,
/// and the handler reports through OnResult whether the picture was saved.
/// </summary>
public class CaptureViewEltenor : ContentView
{
    /// <summary>
    /// Raised by Capture; the platform handler draws the content when it hears it.
    /// </summary>
    public event EventHandler OnDrawBitmap;

    /// <summary>
    /// Called with true once the picture is saved, false when it could not be.
    /// </summary>
    public Action<bool, EventArgs> OnResult { get; set; }

    /// <summary>
    /// Without a platform handler to draw the content, the capture fails at once.
    /// </summary>
    public void Capture()
    {
        if (OnDrawBitmap is null)
            OnResult?.Invoke(false, EventArgs.Empty);
        else
            OnDrawBitmap(this, EventArgs.Empty);
    }
}
