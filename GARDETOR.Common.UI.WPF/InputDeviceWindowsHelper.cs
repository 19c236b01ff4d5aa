using System.Windows.Input;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.UI
{
    /// <summary>
    /// Provides some helper functionalities for the handling of input devices on Microsoft Windows
    /// </summary>
    public static class InputDeviceWindowsHelper
    {
        /// <summary>
        /// Gets the scan code.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public static int GetScanCode(Key key)
        {
            // WPF Key values are not Win32 virtual-key codes, so the key is converted to a virtual
            // key before the scan-code lookup.
            return APIWin32.GetScanCode(KeyInterop.VirtualKeyFromKey(key));
        }
    }
}
