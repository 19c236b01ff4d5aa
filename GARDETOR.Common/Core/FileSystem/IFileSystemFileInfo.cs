namespace GARDETOR.Common.Core.FileSystem {
	/// <summary>
	/// IFileSystemFileInfo is based on the System.IO.FileInfo implementation, which means that IFileSystemFileInfo has (nearly) the methods and properties which one can expect from the IO.FileInfo class.
	/// Note that IFileSystemFileInfo also has a property named Size which could not be found in the IO.FileInfo class.
	/// This class represents a file system item (either a directory or a file NOT mounted in volumes).
	/// This class has (nearly) all methods of a IO.FileInfo and basically and can be used instead.
	/// This class is not covered by the CA1249 aka SuppressMessage("Microsoft.Interoperability", "CA1249:InterfaceShouldBeMarkedAsIDispatch") 
	/// and as such only for internal managed usage given. 
	/// </summary>
	/// <seealso cref="IFileSystemItemInfo"/>
	public interface IFileSystemFileInfo : IFileSystemItemInfo {
		/// <summary>
		/// The directory that holds the file.
		/// </summary>
		IFileSystemDirectoryInfo DirectoryInfo { get; }
		IFilePath FilePath { get; }
		/// <summary>
		/// The size of the file.
		/// </summary>
		long Size { get; }
	}
}
