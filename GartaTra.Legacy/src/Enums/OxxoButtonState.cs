// Ignore Spelling: Oxxo

namespace GartaTra.Legacy.Enums
{
    /// <summary>
    /// Define los posibles estados de los botones de la pantalla de Oxxo
    /// </summary>
    public enum OxxoButtonState
    {
        Normal,
        Selected,
        Disabled,
        Invalid
    }
}
