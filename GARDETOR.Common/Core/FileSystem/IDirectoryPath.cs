/*
 * Directory path that is also a workspace, able to prepend a parent and append relative directory
 * or file paths.
 */
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.FileSystem {
    public interface IDirectoryPath: IPath, IWorkspace, IDatasetNestedWorkspace {
        /// <summary>
        /// Redeclared with new because IPath and IWorkspaceInformation both declare Name.
        /// </summary>
        new string Name { get; }
        IDirectoryPath Prepend(IDirectoryPath toPrepend);
        IDirectoryPath Prepend(string toPrepend);
        IDirectoryPath AppendDirectoryPath(string relativeDirectoryPath);
        IFilePath AppendFilePath(string relativeFilePath);
    }
}
