/*
 * Gives IPathFactory.CreateDirectoryPath a fixed set of folder choices, for the factory to turn
 * into an IDirectoryPath.
 */
namespace GARDETOR.Common.Core.FileSystem {
	/// <summary>
	/// Known folders that CreateDirectoryPath can resolve.
	/// </summary>
	public enum SpecialDirectoryPath {
		/// <summary>
		/// Values follow declaration order from zero, so inserting or reordering members changes
		/// the numbers of later members.
		/// </summary>
		ApplicationCommonDocumentsAdminDirectoryPath,
		ApplicationCommonDocumentsUserDirectoryPath,
		ApplicationUserDocumentsDirectoryPath,		
		ApplicationCommonApplicationDataDirectoryPath,
		ApplicationCommonDocumentsDirectoryPath,
		ApplicationTempDirectoryPath,
		ApplicationApplicationDataDirectoryPath,
		ApplicationDesktopDirectoryPath,
		ApplicationPersonalDocumentsDirectoryPath,
		UserLocalAppData
	}
}
