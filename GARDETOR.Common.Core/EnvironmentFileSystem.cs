/*
 * Holds the file-system services behind IEnvironmentFileSystem. Each getter creates its default
 * implementation on the first read when none was set and keeps it, so a replacement assigned
 * before that read is the one later callers get. The separator properties pass FileSystemHelper
 * values through, the directory one converted from a char to a string.
 */
using GARDETOR.Common.Core.FileSystem;
using System;

namespace GARDETOR.Common.Core
{
    internal class EnvironmentFileSystem : IEnvironmentFileSystem
    {
        private IFileSystemManager _fileSystemManager;
        private IPathFactory _pathFactory;
        private IFileSystemItemInfoFactory _fileSystemItemInfoFactory;

        public IFileSystemManager FileSystemManager { get { if (_fileSystemManager == null) { FileSystemManager = new FileSystemManager(); } return _fileSystemManager; } set { _fileSystemManager = value; } }
        public IPathFactory PathFactory { get { if (_pathFactory == null) { PathFactory = new PathFactory(); } return _pathFactory; } set { _pathFactory = value; } }
        public IFileSystemItemInfoFactory FileSystemItemInfoFactory { get { if (_fileSystemItemInfoFactory == null) { FileSystemItemInfoFactory = new FileSystemItemInfoFactory(); } return _fileSystemItemInfoFactory; } set { _fileSystemItemInfoFactory = value; } }
        public String PathSeparatorDefault { get { return FileSystemHelper.PathSeparator; } }
        public String DirectorySeparatorDefault { get { return FileSystemHelper.DirectorySeparatorDefault.ToString(); } }
    }
}
