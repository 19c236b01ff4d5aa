/*
 * Environment section with settable file-system factories and manager, plus read-only default
 * directory and path separator strings.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core
{
    public interface IEnvironmentFileSystem
    {
        IFileSystemItemInfoFactory FileSystemItemInfoFactory { get; set; }
        IFileSystemManager FileSystemManager { get; set; }
        IPathFactory PathFactory { get; set; }
        string DirectorySeparatorDefault { get; }
        string PathSeparatorDefault { get; }
    }
}
