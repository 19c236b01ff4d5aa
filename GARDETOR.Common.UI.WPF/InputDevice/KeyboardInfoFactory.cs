/*
 * Maps a hardware scan code to a Windows virtual-key code, then names it after the WPF Key that
 * code converts to.
 */
using System.Windows.Input;

using GARDETOR.Common.Core;

namespace GARDETOR.Common.UI.InputDevice
{
    class KeyboardInfoFactory : AKeyboardInfoFactory
    {
        protected override void GetKeyInfo(int scanCode, out int virtualKeyCode, out string name)
        {
            virtualKeyCode = APIWin32.GetVirtualKeyCode(scanCode);
            var key = KeyInterop.KeyFromVirtualKey(virtualKeyCode);
            name = key.ToString();
        }
    }
}
