namespace GartaTra.UI.Buttons;

/// <summary>
/// Button with its icon after the text.
/// </summary>
public class ButtonTextAndIconRightEltenor : ButtonTextAndIconBaseEltenor
{
    public ButtonTextAndIconRightEltenor() : base(iconFirst: false)
    {
    }
}
