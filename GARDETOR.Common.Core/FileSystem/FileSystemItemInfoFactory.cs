/*
 * Picks the info type by overload: a directory path yields a FileSystemDirectoryInfo and a file
 * path a FileSystemFileInfo. Each call builds a new object; nothing is cached here.
 */
namespace GARDETOR.Common.Core.FileSystem
{
    /// <summary>
    /// Instanzenklasse welche <see cref="IFileSystemItemInfoFactory"/> implementiert und somit für die Erzeugung von Instanzen
    /// von Instanzen welche <see cref="IFileSystemItemInfo"/> implementieren. 
    /// </summary>
    internal class FileSystemItemInfoFactory : IFileSystemItemInfoFactory
    {
        #region IFileSystemItemInfoFactory Member

        /// <summary>
        /// Creates a directory info item.
        /// </summary>
        /// <param name="directoryPath">The relative or absolute directory path.</param>
        /// <returns>The directory info item.</returns>
        public IFileSystemDirectoryInfo Create(IDirectoryPath directoryPath)
        {
            return new FileSystemDirectoryInfo(directoryPath);
        }

        /// <summary>
        /// Creates a file info item.
        /// </summary>
        /// <param name="filePath">The relative or absolute file path.</param>
        /// <returns>The file info item.</returns>
        public IFileSystemFileInfo Create(IFilePath filePath)
        {
            // A null filePath throws inside the FileSystemFileInfo constructor when its
            // RawPathCorrected is read.
            return new FileSystemFileInfo(filePath);
        }

        #endregion
    }
}
