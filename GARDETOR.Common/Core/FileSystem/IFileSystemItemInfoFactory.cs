/*
 * Creates item info for a file path or a directory path, chosen by overload.
 */
namespace GARDETOR.Common.Core.FileSystem {
	public interface IFileSystemItemInfoFactory {
		IFileSystemFileInfo Create(IFilePath filePath);
		IFileSystemDirectoryInfo Create(IDirectoryPath directoryPath);
	}
}
