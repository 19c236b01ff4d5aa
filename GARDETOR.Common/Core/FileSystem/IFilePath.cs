/*
 * File path that can prepend a directory and give a path with another extension.
 */
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.FileSystem {
	public interface IFilePath : IPath {
		IFilePath Prepend(IDirectoryPath toPrepend);
		IFilePath Prepend(string toPrepend);
		IFilePath ChangeNameExtension(string newNameExtension);		
	}
}
