/*
 * Wraps a System.IO.FileInfo for an IFilePath. The constructor builds the FileInfo from the path's
 * corrected string and hands it to the base class, then keeps a typed reference that Size reads.
 * DirectoryInfo is created on first use through the global item info factory. Two
 * IComparer<FileInfo> classes order files by creation time, one ascending and one descending.
 */
using System;
using System.Collections.Generic;

namespace GARDETOR.Common.Core.FileSystem
{
    /// <summary>
    /// Instanzenklasse welche ein <see cref="IFileSystemFileInfo"/> repäsentiert und stellt Informationen zu einem Pfad zueiner
    /// Datei auf dem Dateisystem zur Verfügung.
    /// </summary>
    internal class FileSystemFileInfo : AFileSystemItemInfo, IFileSystemFileInfo
    {
        #region Fields

        private IFilePath _filePath;
        private System.IO.FileInfo _fileInfo;
        private IFileSystemDirectoryInfo _directoryInfo;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the directory of this file item.
        /// </summary>
        public IFileSystemDirectoryInfo DirectoryInfo
        {
            get
            {
                // Built lazily from the parent directory path and then cached, so repeated reads
                // return the same instance.
                if (_directoryInfo == null)
                {
                    _directoryInfo = Global.Core.FileSystem.FileSystemItemInfoFactory.Create(this.FilePath.ParentDirectoryPath);
                }
                return _directoryInfo;
            }
        }

        /// <summary>
        /// Gets the file path of this file item.
        /// </summary>
        public IFilePath FilePath { get { return _filePath; } }
        /// <summary>
        /// Gets the size in byte of the item. <br/>
        /// -1 : if item does not exist <br/>
        /// 0 : if the item is a directory without  any file
        /// The sum of all file size in a directory : if the item is a directory with files <br/>
        /// real file size : if the item is a file
        /// </summary>
        public long Size { get { return _fileInfo.Length; } }

        #endregion

        #region Constructors

        /// <summary>
        /// GetFileSystemInfo is static because the base constructor argument is computed before
        /// this instance exists; a null filePath therefore throws there, before _filePath is ever
        /// set.
        /// </summary>
        public FileSystemFileInfo(IFilePath filePath)
            : base(GetFileSystemInfo(filePath))
        {
            _filePath = filePath;
            // _fileSystemInfo comes from the base class; the as-cast gives the typed FileInfo view
            // whose Length backs Size.
            _fileInfo = _fileSystemInfo as System.IO.FileInfo;
        }

        #endregion

        #region Functions

        private static System.IO.FileSystemInfo GetFileSystemInfo(IFilePath filePath)
        {
            return new System.IO.FileInfo(filePath.RawPathCorrected);
        }

        #endregion
    }

    /// <summary>
    /// Provides a comparer for working with class System.IO.FileInfo. The comparison is based on file's creation time.
    /// </summary>
	public class FileCreationTimeAscendingComparer : System.Collections.Generic.IComparer<System.IO.FileInfo>
    {
        #region IComparer<FileInfo> Member

        public int Compare(System.IO.FileInfo x, System.IO.FileInfo y)
        {
            // Delegates to DateTime.CompareTo on CreationTime, so older files sort first; a null
            // argument throws NullReferenceException.
            return x.CreationTime.CompareTo(y.CreationTime);
        }

        #endregion
    }

    /// <summary>
    /// Provides a comparer for working with class System.IO.FileInfo. The comparison is based on file's creation time, in descending order.
    /// </summary>
	public class FileCreationTimeDescendingComparer : System.Collections.Generic.IComparer<System.IO.FileInfo>
    {
        #region IComparer<FileInfo> Member

        public int Compare(System.IO.FileInfo x, System.IO.FileInfo y)
        {
            // Multiplying by -1 flips the sign of the ascending result, so the newest file sorts
            // first and equal creation times still give 0.
            return x.CreationTime.CompareTo(y.CreationTime) * -1;
        }

        #endregion
    }
}
