/*
 * Event arguments that carry one settable IsPressed flag, false by default.
 */
namespace GartaTra.UI.Touchables.Events
{
    public class PressedEventArgs : EventArgs
    {
        public bool IsPressed { get; set; }

        public PressedEventArgs()
        {
            
        }
    }
}
