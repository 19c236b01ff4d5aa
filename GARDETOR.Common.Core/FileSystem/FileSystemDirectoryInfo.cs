/*
 * Wraps a System.IO.DirectoryInfo for an IDirectoryPath: the static helper builds it from the
 * corrected path for the base constructor, and the constructor then keeps the path and reads the
 * base's _fileSystemInfo back as DirectoryInfo.
 */
using System.IO;

using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.FileSystem
{
  internal class FileSystemDirectoryInfo : AFileSystemItemInfo, IFileSystemDirectoryInfo
  {
    private IDirectoryPath _directoryPath;
    private DirectoryInfo _directoryInfo;

    public IDirectoryPath DirectoryPath
    {
      get
      {
        return this._directoryPath;
      }
    }

    public FileSystemDirectoryInfo(IDirectoryPath directoryPath) : base(GetFileSystemInfo(directoryPath))
		{
			_directoryPath = directoryPath;
			_directoryInfo = _fileSystemInfo as DirectoryInfo;
		}

		private static System.IO.FileSystemInfo GetFileSystemInfo(IDirectoryPath directoryPath)
		{
			return new System.IO.DirectoryInfo(directoryPath.RawPathCorrected);
		}
  }
}
