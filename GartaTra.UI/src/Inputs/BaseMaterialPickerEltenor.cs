namespace GartaTra.UI.Inputs;

/// <summary>
/// Plain picker without its own underline; MaterialPickerEltenor draws the frame around it, and the
/// Android handler clears the native background.
/// </summary>
public class BaseMaterialPickerEltenor : Picker
{
}
