/*
 * Declares archive operations: extracting an archive into a directory, and compressing either a
 * whole directory or a single file into an archive. Each operation has an overload that adds a
 * password. Compression takes an overwrite flag for the destination, and directory compression can
 * include the base directory name.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core.Compression
{
    public interface ICompressionManager
    {
        int MaximumProcessWaitTime { get; set; }
        void ExtractArchive(IFilePath zipSourceFilePath, IDirectoryPath destinationDirectory, bool restoreDirectoryStructure);
        void ExtractArchive(IFilePath zipSourceFilePath, IDirectoryPath destinationDirectory, bool restoreDirectoryStructure, string password);
        void CompressDirectory(IFilePath zipDestinationFilePath, IDirectoryPath sourceDirectory, bool includeBaseDirectoryName, bool overwrite);
        void CompressDirectory(IFilePath zipDestinationFilePath, IDirectoryPath sourceDirectory, bool includeBaseDirectoryName, bool overwrite, string password);
        void CompressFile(IFilePath zipDestinationFilePath, IFilePath sourceFile, bool overwrite);
        void CompressFile(IFilePath zipDestinationFilePath, IFilePath sourceFile, bool overwrite, string password);
    }
}
