namespace GartaTra.UI.Buttons;

/// <summary>
/// Button with its icon before the text.
/// </summary>
public class ButtonTextAndIconLeftEltenor : ButtonTextAndIconBaseEltenor
{
    public ButtonTextAndIconLeftEltenor() : base(iconFirst: true)
    {
    }
}
