using System;

namespace GARDETOR.Common.Core.FileSystem {
	/// <summary>
	/// An IFileSystemItemInfo instance has all the methods which one can also find in the IO.FileInfo and IO.DirectoryInfo class.
	/// This class represents a file system item (either a directory or a file NOT mounted in volumes).
	/// This class has (nearly) all methods of a IO.FileInfo and basically and can be used instead.
	/// </summary>
	public interface IFileSystemItemInfo {
		/// <summary>
		/// Attributes and times can be read and set.
		/// </summary>
		FileAttributesGI Attributes { get; set; }
		/// <summary>
		/// The time values are DateTime values.
		/// </summary>
		DateTime CreationTime { get; set; }
		DateTime LastAccessTime { get; set; }
		DateTime LastWriteTime { get; set; }
	}
}
