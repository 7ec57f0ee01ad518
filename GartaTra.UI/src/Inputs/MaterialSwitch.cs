namespace GartaTra.UI.Inputs;

/// <summary>
/// On/off switch drawn in the app's material style by the platform.
/// </summary>
public class MaterialSwitch : Switch
{
}
