/*
 * File system operations on path objects: copying, moving, creating and deleting files and
 * directories, listing contents and opening streams. OpenFile takes mode, access and share values
 * from this namespace's own enums, and an overload adds a cryptography algorithm, a string key and
 * a text encoding. OpenFileCompressed mirrors both OpenFile overloads. The TripleDES helpers wrap
 * an existing stream for encryption or decryption with a string key and encoding.
 */
using System.Collections.Generic;
using System.Text;
using GARDETOR.Common.Core.Cryptography;

namespace GARDETOR.Common.Core.FileSystem {
	public interface IFileSystemManager {
		/// <summary>
		/// The overwrite flag on copy and move calls decides what happens when the destination
		/// already exists.
		/// </summary>
		void CopyDirectory(IDirectoryPath sourceDirectoryPath, IDirectoryPath destinationDirectoryPath, bool overwrite);
		void CopyFile(IFilePath sourceFilePath, IFilePath destinationFilePath, bool overwrite);
		void CreateDirectory(IDirectoryPath directoryPath);
		void DeleteDirectory(IDirectoryPath directoryPath, bool moveToRecycleBin);
		void DeleteFile(IFilePath filePath, bool moveToRecycleBin);				
		/// <summary>
		/// Both listing methods take a search expression and a recursive flag, and return typed
		/// path lists rather than strings.
		/// </summary>
		IList<IDirectoryPath> GetDirectories(IDirectoryPath directoryPath, string searchExpression, bool recursive);
		IList<IFilePath> GetFiles(IDirectoryPath directoryPath, string searchExpression, bool recursive);
		System.IO.Stream GetTripleDESDecryptStream(System.IO.Stream inputStream, string encryptionKey, Encoding encoding);
		System.IO.Stream GetTripleDESEncryptStream(System.IO.Stream inputStream, string encryptionKey, Encoding encoding);
		/// <summary>
		/// Returns a file path in the given directory with the given extension.
		/// </summary>
		IFilePath GetNonExistentFilePath(IDirectoryPath directoryPath, string fileExtension);
		bool IsDirectoryEmpty(IDirectoryPath directoryPath);
		void MoveDirectory(IDirectoryPath sourceDirectoryPath, IDirectoryPath destinationDirectoryPath, bool overwrite);
		/// <summary>
		/// Takes the same arguments as MoveDirectory but moves the content of the source directory.
		/// </summary>
		void MoveDirectoryContent(IDirectoryPath sourceDirectoryPath, IDirectoryPath destinationDirectoryPath, bool overwrite);
		void MoveFile(IFilePath sourceFilePath, IFilePath destinationFilePath, bool overwrite);
		System.IO.Stream OpenFile(IFilePath filePath, FileModeGI fileMode, FileAccessGI fileAccess, FileShareGI fileShare);
		System.IO.Stream OpenFile(IFilePath filePath, FileModeGI fileMode, FileAccessGI fileAccess, FileShareGI fileShare, CryptographyAlgorithm encryption, string encryptionKey, Encoding encoding);				
		System.IO.Stream OpenFileCompressed(IFilePath filePath, FileModeGI fileMode, FileAccessGI fileAccess, FileShareGI fileShare);
		System.IO.Stream OpenFileCompressed(IFilePath filePath, FileModeGI fileMode, FileAccessGI fileAccess, FileShareGI fileShare, CryptographyAlgorithm encryption, string encryptionKey, Encoding encoding);
	}
}
