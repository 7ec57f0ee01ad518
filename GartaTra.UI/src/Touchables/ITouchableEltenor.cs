/*
 * Touch contract: a command with its parameter, plus Pressed, LongPressed and Click events.
 * Pressed carries PressedEventArgs, while the other two carry plain EventArgs.
 */
using GartaTra.UI.Touchables.Events;
using System;
using System.Windows.Input;

namespace GartaTra.UI.Touchables
{
    public interface ITouchableEltenor
    {
        object CommandParameter { get; set; }

        ICommand Command { get; set; }

        event EventHandler<PressedEventArgs> Pressed;

        event EventHandler<EventArgs> LongPressed;

        event EventHandler<EventArgs> Click;
    }
}
