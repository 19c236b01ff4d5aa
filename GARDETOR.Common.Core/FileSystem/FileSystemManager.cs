/*
 * Carries out file and directory operations on IFilePath and IDirectoryPath objects by passing
 * their RawPathCorrected strings to System.IO, to the Visual Basic FileSystem class for
 * recycle-bin deletes, and to FileSystemHelper. Directory copy and move walk the tree level by
 * level through GetFiles and GetDirectories. OpenFile keeps a process-wide list of open paths, so
 * a second open of the same path waits until the first stream closes. Each opened stream gets a
 * StreamLifeTimeWatcher whose close callback frees the path or disposes an inner stream. The
 * encrypted and compressed overloads build on plain OpenFile and stack TripleDES and GZip streams
 * chosen by access mode.
 */
using GARDETOR.Common.Core.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Management;
using System.Text;

#pragma warning disable 1591
namespace GARDETOR.Common.Core.FileSystem
{
    internal class FileSystemManager : IFileSystemManager
    {
        #region Initialization
        /// <summary>
        /// Static, so the per-path open claim is shared by every FileSystemManager instance;
        /// membership is decided by List.Contains, that is by the IFilePath's Equals.
        /// </summary>
        private static List<IFilePath> _openFiles = new List<IFilePath>();

        /// <summary>
        /// Holds each active watcher until its StreamClosed handler removes it; every access goes
        /// through a lock on the list itself.
        /// </summary>
        private List<StreamLifeTimeWatcher> _streamLifeTimeWatchers = new List<StreamLifeTimeWatcher>();


        #endregion Initialization

        #region Public Methods
        public void DeleteDirectory(IDirectoryPath directoryPath, bool moveToRecycleBin)
        {
            // The recycle-bin path shows only error dialogs; the direct path deletes the directory
            // and all its contents permanently.
            if (moveToRecycleBin)
            {
                Microsoft.VisualBasic.FileIO.FileSystem.DeleteDirectory(directoryPath.RawPathCorrected, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
            }
            else
            {
                System.IO.Directory.Delete(directoryPath.RawPathCorrected, true);
            }
        }

        public void DeleteFile(IFilePath filePath, bool moveToRecycleBin)
        {
            if (moveToRecycleBin)
            {
                Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(filePath.RawPathCorrected, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
            }
            else
            {
                System.IO.File.Delete(filePath.RawPathCorrected);
            }
        }
        
        public void CopyDirectory(IDirectoryPath sourceDirectoryPath, IDirectoryPath destinationDirectoryPath, bool overwrite)
        {
            // An existing destination is reused and merged into when overwrite is true; without
            // overwrite it is an error before anything is copied.
            if (destinationDirectoryPath.IsExisting)
            {
                if (!overwrite)
                {
                    throw new Exception("Destination directory path is already existing.");
                }
            }
            else
            {
                this.CreateDirectory(destinationDirectoryPath);
            }

            // Each level lists only its own files and subdirectories, non-recursive and
            // unfiltered; depth comes from CopyDirectory calling itself, so overwrite applies at
            // every level and existing subdirectories are merged.
            foreach (IFilePath filePath in this.GetFiles(sourceDirectoryPath, null, false))
            {
                this.CopyFile(filePath, destinationDirectoryPath.AppendFilePath(filePath.Name), overwrite);
            }

            foreach (IDirectoryPath directoryPath in this.GetDirectories(sourceDirectoryPath, null, false))
            {
                this.CopyDirectory(directoryPath, destinationDirectoryPath.AppendDirectoryPath(directoryPath.Name), overwrite);
            }
        }

        public void CopyFile(IFilePath sourceFilePath, IFilePath destinationFilePath, bool overwrite)
        {
            System.IO.File.Copy(sourceFilePath.RawPathCorrected, destinationFilePath.RawPathCorrected, overwrite);
        }

        public void CreateDirectory(IDirectoryPath directoryPath)
        {
            System.IO.Directory.CreateDirectory(directoryPath.RawPathCorrected);
        }

        public IList<IDirectoryPath> GetDirectories(IDirectoryPath directoryPath, string searchExpression, bool recursive)
        {
            string[] rawDirectoryPaths = FileSystemHelper.GetDirectories(directoryPath.RawPathCorrected, searchExpression, recursive);
            return Global.Core.FileSystem.PathFactory.CreateDirectoryPathList(rawDirectoryPaths);
        }

        public IList<IFilePath> GetFiles(IDirectoryPath directoryPath, string searchExpression, bool recursive)
        {
            string[] rawFilePaths = FileSystemHelper.GetFiles(directoryPath.RawPathCorrected, searchExpression, recursive);
            IList<IFilePath> filePaths = Global.Core.FileSystem.PathFactory.CreateFilePathList(rawFilePaths);
            
            // Filters results for patterns such as "*.xml": at least 5 characters, a dot fourth
            // from the end and a star. Only files whose NameExtension is exactly four characters
            // long are kept. Example: "*.xml" has '.' at index 1 of 5, so the filter runs;
            // "*.json" has 'j' at index 2 of 6, so it does not.
            if (searchExpression != null && filePaths.Count > 0
                && searchExpression.Length >= 5 && searchExpression[searchExpression.Length - 4] == '.' && searchExpression.Contains("*"))
            {
                List<IFilePath> filteredFilePaths = new List<IFilePath>();
                foreach (var item in filePaths)
                {
                    if (item.NameExtension.Length == 4)
                    {
                        filteredFilePaths.Add(item);
                    }
                }
                filePaths = filteredFilePaths;
            }
            return filePaths;
        }

        public Stream GetTripleDESDecryptStream(Stream inputStream, string encryptionKey, Encoding encoding)
        {
            return FileSystemHelper.GetTripleDESDecryptStream(inputStream, encryptionKey, encoding);
        }

        public Stream GetTripleDESEncryptStream(Stream inputStream, string encryptionKey, Encoding encoding)
        {
            return FileSystemHelper.GetTripleDESEncryptStream(inputStream, encryptionKey, encoding);
        }

        public IFilePath GetNonExistentFilePath(IDirectoryPath directoryPath, string fileExtension)
        {
            if (!directoryPath.IsExisting)
            {
                throw new DirectoryNotFoundException();
            }

            // Normalizes the extension: null or blank gives no extension, "txt" becomes ".txt",
            // and ".txt" is kept as is.
            if (string.IsNullOrWhiteSpace(fileExtension))
            {
                fileExtension = "";
            }
            else if (!fileExtension.StartsWith("."))
            {
                fileExtension = string.Format(".{0}", fileExtension);
            }

            IFilePath filePath = null;
            // Draws names from the first 8 characters of a new GUID string until one does not
            // exist yet, e.g. "3f2a9c1b.txt"; the path is only checked, not created.
            while (filePath == null || filePath.IsExisting)
            {
                string fileName = string.Format("{0}{1}", Guid.NewGuid().ToString().Substring(0, 8), fileExtension);
                filePath = directoryPath.AppendFilePath(fileName);
            }
            return filePath;
        }

        public bool IsDirectoryEmpty(IDirectoryPath directoryPath)
        {
            // Checks subdirectories first and returns early, so files are listed only when there
            // is no subdirectory.
            if (this.GetDirectories(directoryPath, "*", false).Count > 0)
            {
                return false;
            }
            return this.GetFiles(directoryPath, "*", false).Count == 0;
        }

        public void MoveDirectory(IDirectoryPath sourceDirectoryPath, IDirectoryPath destinationDirectoryPath, bool overwrite)
        {
            // A missing destination allows a single Directory.Move of the whole tree.
            if (!destinationDirectoryPath.IsExisting)
            {
                System.IO.Directory.Move(sourceDirectoryPath.RawPathCorrected, destinationDirectoryPath.RawPathCorrected);
                return;
            }

            // Otherwise the source is merged into the existing destination item by item, and the
            // source is then deleted permanently, not to the recycle bin.
            foreach (IFilePath filePath in this.GetFiles(sourceDirectoryPath, null, false))
            {
                this.MoveFile(filePath, destinationDirectoryPath.AppendFilePath(filePath.Name), overwrite);
            }

            foreach (IDirectoryPath directoryPath in this.GetDirectories(sourceDirectoryPath, null, false))
            {
                this.MoveDirectory(directoryPath, destinationDirectoryPath.AppendDirectoryPath(directoryPath.Name), overwrite);
            }

            this.DeleteDirectory(sourceDirectoryPath, false);
        }

        /// <summary>
        /// Same merge as MoveDirectory, but the source directory itself stays in place.
        /// </summary>
        public void MoveDirectoryContent(IDirectoryPath sourceDirectoryPath, IDirectoryPath destinationDirectoryPath, bool overwrite)
        {
            foreach (IFilePath filePath in this.GetFiles(sourceDirectoryPath, null, false))
            {
                this.MoveFile(filePath, destinationDirectoryPath.AppendFilePath(filePath.Name), overwrite);
            }

            foreach (IDirectoryPath directoryPath in this.GetDirectories(sourceDirectoryPath, null, false))
            {
                this.MoveDirectory(directoryPath, destinationDirectoryPath.AppendDirectoryPath(directoryPath.Name), overwrite);
            }
        }

        public void MoveFile(IFilePath sourceFilePath, IFilePath destinationFilePath, bool overwrite)
        {
            // File.Move with two arguments throws when the destination exists, so overwrite
            // deletes it first; checking the source first keeps a missing source from costing the
            // destination file.
            if (overwrite && sourceFilePath.IsExisting && destinationFilePath.IsExisting)
            {
                this.DeleteFile(destinationFilePath, false);
            }

            System.IO.File.Move(sourceFilePath.RawPathCorrected, destinationFilePath.RawPathCorrected);
        }

        public Stream OpenFile(IFilePath filePath, FileModeGI fileMode, FileAccessGI fileAccess, FileShareGI fileShare)
        {
            // Waits until no stream opened through any FileSystemManager holds this path, then
            // claims it; the claim lasts until the returned stream is closed.
            this.GetFileLock(filePath);
            FileStream fileStream = null;
            try
            {
                fileStream = System.IO.File.Open(filePath.RawPathCorrected, (System.IO.FileMode)fileMode, (System.IO.FileAccess)fileAccess, (System.IO.FileShare)fileShare);
            }
            catch
            {
                this.ReleaseFileLock(filePath);
                throw;
            }
            // The watcher carries the path as AuxiliaryData so the close handler knows which claim
            // to release; the handler is attached before watching starts.
            StreamLifeTimeWatcher streamLifeTimeWatcher = new StreamLifeTimeWatcher(fileStream);
            streamLifeTimeWatcher.AuxiliaryData = filePath;
            streamLifeTimeWatcher.StreamClosed += streamLifeTimeWatcher_StreamClosed;
            streamLifeTimeWatcher.StartWatching();
            lock (this._streamLifeTimeWatchers)
            {
                this._streamLifeTimeWatchers.Add(streamLifeTimeWatcher);
            }
            return fileStream;
        }

        /// <summary>
        /// Serves both kinds of watcher: AuxiliaryData is an IFilePath for a plain file stream,
        /// whose claim is released, or the inner file stream of an encrypted wrapper, which is
        /// disposed so its own watcher fires and frees the path.
        /// </summary>
        private void streamLifeTimeWatcher_StreamClosed(StreamLifeTimeWatcher sender)
        {
            IFilePath filePath = sender.AuxiliaryData as IFilePath;
            if (filePath != null)
            {
                this.ReleaseFileLock(filePath);
            }
            Stream innerStream = sender.AuxiliaryData as Stream;
            if (innerStream != null)
            {
                innerStream.Dispose();
            }
            lock (this._streamLifeTimeWatchers)
            {
                this._streamLifeTimeWatchers.Remove(sender);
            }
        }

        private void GetFileLock(IFilePath filePath)
        {
            bool isLockGood = false;
            // There is no timeout: the loop polls every 10 ms until the path is absent from the
            // shared list, then adds it.
            while (!isLockGood)
            {
                lock (_openFiles)
                {
                    if (_openFiles.Contains(filePath))
                    {
                        Global.Core.TaskManagement.ThreadManager.Sleep(new TimeSpan(0, 0, 0, 0, 10));
                    }
                    else
                    {
                        _openFiles.Add(filePath);
                        isLockGood = true;
                    }
                }
            }
        }

        private void ReleaseFileLock(IFilePath filePath)
        {
            lock (_openFiles)
            {
                // Removes one entry; a path that is not in the list is ignored.
                _openFiles.Remove(filePath);
            }
        }

        public Stream OpenFile(IFilePath filePath, FileModeGI fileMode, FileAccessGI fileAccess, FileShareGI fileShare, GARDETOR.Common.Core.Cryptography.CryptographyAlgorithm encryption, string encryptionKey, Encoding encoding)
        {
            Stream resultStream = this.OpenFile(filePath, fileMode, fileAccess, fileShare);
            Stream containerStream = null;

            // NotDefined returns the plain file stream unchanged.
            if (encryption == GARDETOR.Common.Core.Cryptography.CryptographyAlgorithm.NotDefined)
            {
            }
            else if (encryption == GARDETOR.Common.Core.Cryptography.CryptographyAlgorithm.TripleDES)
            {
                // The access mode picks the direction: Read wraps the file stream in a TripleDES
                // decrypt stream, Write in an encrypt stream. The helpers are reached through the
                // global FileSystemManager, not through this instance.
                switch (fileAccess)
                {
                    case FileAccessGI.Read:
                        containerStream = global::GARDETOR.Global.Core.FileSystem.FileSystemManager.GetTripleDESDecryptStream(resultStream, encryptionKey, encoding);
                        break;
                    case FileAccessGI.Write:
                        containerStream = global::GARDETOR.Global.Core.FileSystem.FileSystemManager.GetTripleDESEncryptStream(resultStream, encryptionKey, encoding);
                        break;
                    case FileAccessGI.ReadWrite:
                        // The file stream is closed before throwing, which releases the file lock.
                        resultStream.Dispose();
                        throw new ArgumentException("Programmatische Unklarheit fileAccess == ReadWrite und Verschlüßelung: Es ist nicht klar ob ein Encrypt oder ein Decrypt Stream gebaut werden soll. Bitte FileAccess eindeutig bestimmen.");
                    default:
                        resultStream.Dispose();
                        throw new NotImplementedException();
                }

                // A second watcher observes the crypto stream and holds the file stream as
                // AuxiliaryData, so closing the crypto stream disposes the file stream and,
                // through the first watcher, frees the path.
                StreamLifeTimeWatcher streamLifeTimeWatcher = new StreamLifeTimeWatcher(containerStream);
                streamLifeTimeWatcher.AuxiliaryData = resultStream;
                streamLifeTimeWatcher.StreamClosed += this.streamLifeTimeWatcher_StreamClosed;
                streamLifeTimeWatcher.StartWatching();
                lock (this._streamLifeTimeWatchers)
                {
                    this._streamLifeTimeWatchers.Add(streamLifeTimeWatcher);
                }
                resultStream = containerStream;
            }
            else
            {
                throw new NotImplementedException();
            }
            return resultStream;
        }

        public Stream OpenFileCompressed(IFilePath filePath, FileModeGI fileMode, FileAccessGI fileAccess, FileShareGI fileShare)
        {
            Stream resultStream = this.OpenFile(filePath, fileMode, fileAccess, fileShare);

            // The GZip direction also follows the access mode: Read decompresses and Write
            // compresses. Any other mode disposes the file stream, which frees the path, before
            // throwing.
            switch (fileAccess)
            {
                case FileAccessGI.Read:
                    return Global.Core.Compression.CompressionHelper.GetGZipDecompressStream(resultStream);
                case FileAccessGI.Write:
                    return Global.Core.Compression.CompressionHelper.GetGZipCompressStream(resultStream);
                case FileAccessGI.ReadWrite:
                default:
                    resultStream.Dispose();
                    throw new NotSupportedException("Für einen compressed Stream muss der FileAccess eindeutig sein, entweder Read oder Write");
            }
        }

        public Stream OpenFileCompressed(IFilePath filePath, FileModeGI fileMode, FileAccessGI fileAccess, FileShareGI fileShare, GARDETOR.Common.Core.Cryptography.CryptographyAlgorithm encryption, string encryptionKey, Encoding encoding)
        {
            // Layers file, then optional encryption, then GZip, so written data is compressed
            // before it is encrypted and read data is decrypted before it is decompressed.
            Stream resultStream = this.OpenFile(filePath, fileMode, fileAccess, fileShare, encryption, encryptionKey, encoding);

            switch (fileAccess)
            {
                case FileAccessGI.Read:
                    return Global.Core.Compression.CompressionHelper.GetGZipDecompressStream(resultStream);
                case FileAccessGI.Write:
                    return Global.Core.Compression.CompressionHelper.GetGZipCompressStream(resultStream);
                case FileAccessGI.ReadWrite:
                default:
                    resultStream.Dispose();
                    throw new NotSupportedException("Für einen compressed Stream muss der FileAccess eindeutig sein, entweder Read oder Write");
            }
        }
        #endregion Public Methods
    }
}
#pragma warning restore 1591
