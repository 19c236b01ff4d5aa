using System;
using System.Runtime.InteropServices;

namespace GARDETOR.Common.Core
{
    /// <summary>
    /// Calls into the Win32 API (mpr.dll, gdi32.dll).
    /// Where the native library or its entry point does not exist (Linux/Mono), the calls report
    /// failure instead of throwing: no path has a UNC form there.
    /// </summary>
    internal static class APIWin32
    {
        #region Constants

        /// <summary>
        /// Info level of WNetGetUniversalName that returns a REMOTE_NAME_INFO structure.
        /// </summary>
        private const int REMOTE_NAME_INFO_LEVEL = 0x00000002;

        private const int NO_ERROR = 0;
        private const int ERROR_NOT_SUPPORTED = 50;
        private const int ERROR_MORE_DATA = 234;

        #endregion Constants

        #region Types

        /// <summary>
        /// The UNC form of a path, e.g. UniversalName "\\server\share\dir", ConnectionName
        /// "\\server\share", RemainingPath "\dir".
        /// </summary>
        public struct UncInfo
        {
            public string UniversalName;
            public string ConnectionName;
            public string RemainingPath;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct REMOTE_NAME_INFO
        {
            public IntPtr lpUniversalName;
            public IntPtr lpConnectionName;
            public IntPtr lpRemainingPath;
        }

        #endregion Types

        #region Native Methods

        [DllImport("mpr.dll", EntryPoint = "WNetGetUniversalNameW", CharSet = CharSet.Unicode)]
        private static extern int WNetGetUniversalName(string lpLocalPath, int dwInfoLevel, IntPtr lpBuffer, ref int lpBufferSize);

        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DeleteObjectNative(IntPtr hObject);

        #endregion Native Methods

        #region Methods

        /// <summary>
        /// Gets the UNC form of a path on a network drive.
        /// </summary>
        /// <param name="path">The local path, e.g. "z:\dir".</param>
        /// <param name="errorCode">0 on success, otherwise the Win32 error code, e.g. 2250 (not
        /// connected) for a path on a local drive, or 50 (not supported) where mpr.dll does not exist.</param>
        /// <returns>The UNC information; empty strings unless errorCode is 0.</returns>
        public static UncInfo GetUncInfo(string path, out int errorCode)
        {
            UncInfo uncInfo = new UncInfo { UniversalName = "", ConnectionName = "", RemainingPath = "" };
            int bufferSize = 1024;
            IntPtr buffer = Marshal.AllocHGlobal(bufferSize);
            try
            {
                errorCode = WNetGetUniversalName(path, REMOTE_NAME_INFO_LEVEL, buffer, ref bufferSize);
                // The first buffer was too small; bufferSize now holds the size needed.
                if (errorCode == ERROR_MORE_DATA)
                {
                    Marshal.FreeHGlobal(buffer);
                    buffer = Marshal.AllocHGlobal(bufferSize);
                    errorCode = WNetGetUniversalName(path, REMOTE_NAME_INFO_LEVEL, buffer, ref bufferSize);
                }

                if (errorCode == NO_ERROR)
                {
                    // The strings lie in the same buffer behind the structure.
                    REMOTE_NAME_INFO remoteNameInfo = (REMOTE_NAME_INFO)Marshal.PtrToStructure(buffer, typeof(REMOTE_NAME_INFO));
                    uncInfo.UniversalName = Marshal.PtrToStringUni(remoteNameInfo.lpUniversalName) ?? "";
                    uncInfo.ConnectionName = Marshal.PtrToStringUni(remoteNameInfo.lpConnectionName) ?? "";
                    uncInfo.RemainingPath = Marshal.PtrToStringUni(remoteNameInfo.lpRemainingPath) ?? "";
                }
            }
            catch (DllNotFoundException)
            {
                errorCode = ERROR_NOT_SUPPORTED;
            }
            catch (EntryPointNotFoundException)
            {
                errorCode = ERROR_NOT_SUPPORTED;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            return uncInfo;
        }

        /// <summary>
        /// Deletes a GDI object, e.g. the handle returned by System.Drawing.Bitmap.GetHbitmap().
        /// </summary>
        /// <param name="hObject">The handle of the GDI object.</param>
        /// <returns>True if the object was deleted; false otherwise and where gdi32.dll has no
        /// DeleteObject.</returns>
        public static bool DeleteObject(IntPtr hObject)
        {
            try
            {
                return DeleteObjectNative(hObject);
            }
            catch (DllNotFoundException)
            {
                return false;
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
        }

        #endregion Methods
    }
}
