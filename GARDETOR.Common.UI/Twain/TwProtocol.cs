/*
 * Declares a TWAIN protocol version as two compile-time constants: major 1 and minor 9.
 */
using System.Runtime.InteropServices;


namespace GARDETOR.Common.UI.Twain
{
    [StructLayout(LayoutKind.Sequential)]
    public class TwProtocol
    {
        public const short Major = 1;
        public const short Minor = 9;

    }

}
