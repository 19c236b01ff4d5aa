/*
 * Wraps a System.IO FileSystemInfo and exposes its attributes and timestamps through
 * IFileSystemItemInfo; subclasses supply the concrete object through the constructor, and every
 * property reads from or writes to that object directly.
 */
using System;
using System.IO;

#pragma warning disable 1591
namespace GARDETOR.Common.Core.FileSystem
{
    internal abstract class AFileSystemItemInfo : IFileSystemItemInfo
    {
        #region Initialization
        protected FileSystemInfo _fileSystemInfo;

        public AFileSystemItemInfo(FileSystemInfo fileSystemInfo)
        {
            _fileSystemInfo = fileSystemInfo;
        }
        #endregion Initialization

        #region Public Properties
        /// <summary>
        /// The enum casts convert by numeric value, so FileAttributesGI members must use the same
        /// numbers as System.IO.FileAttributes.
        /// </summary>
        public FileAttributesGI Attributes
        {
            get { return (FileAttributesGI)this._fileSystemInfo.Attributes; }
            set { this._fileSystemInfo.Attributes = (System.IO.FileAttributes)value; }
        }

        public DateTime CreationTime
        {
            get { return this._fileSystemInfo.CreationTime; }
            set { this._fileSystemInfo.CreationTime = value; }
        }

        public DateTime LastAccessTime
        {
            get { return this._fileSystemInfo.LastAccessTime; }
            set { this._fileSystemInfo.LastAccessTime = value; }
        }

        public DateTime LastWriteTime
        {
            get { return this._fileSystemInfo.LastWriteTime; }
            set { this._fileSystemInfo.LastWriteTime = value; }
        }
        #endregion Public Properties
    }
}
#pragma warning restore 1591
