/*
 * File system item info for a directory, exposing its directory path.
 */
namespace GARDETOR.Common.Core.FileSystem {
	public interface IFileSystemDirectoryInfo : IFileSystemItemInfo {
		IDirectoryPath DirectoryPath { get; }		
	}
}
