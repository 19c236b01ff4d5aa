/*
 * Event arguments wrapping keyboard key input information, set once at construction.
 */
using System;
using GARDETOR.Common.UI.InputDevice;

namespace GARDETOR.Common.UI.InputDevice
{
    public class KeyEventArgs : EventArgs
    {
        public KeyEventArgs(IKeyboardKeyInputInfo keyInputInfo)
        {
            KeyInputInfo = keyInputInfo;
        }

        public IKeyboardKeyInputInfo KeyInputInfo { get; }
    }
}
