using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core.UnmanagedProgramming
{
  /// <summary>
  /// A native library loaded with LoadLibrary (kernel32, Windows) or dlopen (libdl, Linux/Mono);
  /// its functions are found with GetProcAddress or dlsym. The library stays loaded for the life
  /// of the process.
  /// </summary>
  internal class UnmanagedLibrary : IUnmanagedLibrary
  {
    #region Native Methods

    private const int RTLD_NOW = 2;

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern IntPtr LoadLibrary(string lpFileName);

    [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
    private static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

    [DllImport("libdl.so.2")]
    private static extern IntPtr dlopen(string fileName, int flags);

    [DllImport("libdl.so.2")]
    private static extern IntPtr dlsym(IntPtr handle, string symbol);

    [DllImport("libdl.so.2")]
    private static extern IntPtr dlerror();

    #endregion Native Methods

    #region Fields

    private readonly IFilePath _filePath;
    private readonly IntPtr _handle;

    #endregion Fields

    /// <summary>
    /// Loads the library.
    /// </summary>
    /// <param name="filePath">The path of the library file.</param>
    /// <exception cref="DllNotFoundException">The library could not be loaded.</exception>
    public UnmanagedLibrary(IFilePath filePath)
    {
      this._filePath = filePath;

      if (IsUnix)
      {
        this._handle = dlopen(filePath.RawPathCorrected, RTLD_NOW);
        if (this._handle == IntPtr.Zero)
        {
          throw new DllNotFoundException(string.Format("Unable to load library '{0}': {1}", filePath.RawPathCorrected, Marshal.PtrToStringAnsi(dlerror())));
        }
      }
      else
      {
        this._handle = LoadLibrary(filePath.RawPathCorrected);
        if (this._handle == IntPtr.Zero)
        {
          throw new DllNotFoundException(string.Format("Unable to load library '{0}': Win32 error {1}.", filePath.RawPathCorrected, Marshal.GetLastWin32Error()));
        }
      }
    }

    private static bool IsUnix
    {
      get { return Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX; }
    }

    #region IUnmanagedLibrary

    public IFilePath FilePath
    {
      get { return this._filePath; }
    }

    /// <summary>
    /// The file name of the library, e.g. "lmgract.dll".
    /// </summary>
    public string Name
    {
      get { return this._filePath.Name; }
    }

    /// <summary>
    /// The file version of the library; 0.0.0.0 if the file carries none.
    /// </summary>
    public Version Version
    {
      get
      {
        FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(this._filePath.RawPathCorrected);
        return new Version(versionInfo.FileMajorPart, versionInfo.FileMinorPart, versionInfo.FileBuildPart, versionInfo.FilePrivatePart);
      }
    }

    /// <summary>
    /// Gets a delegate of the given type for an exported function.
    /// </summary>
    /// <exception cref="EntryPointNotFoundException">The library does not export the function.</exception>
    public Delegate GetMethodDelegate(string methodName, Type delegateType)
    {
      IntPtr procAddress = IsUnix ? dlsym(this._handle, methodName) : GetProcAddress(this._handle, methodName);
      if (procAddress == IntPtr.Zero)
      {
        throw new EntryPointNotFoundException(string.Format("Unable to find entry point '{0}' in library '{1}'.", methodName, this._filePath.RawPathCorrected));
      }
      return Marshal.GetDelegateForFunctionPointer(procAddress, delegateType);
    }

    #endregion IUnmanagedLibrary
  }
}
