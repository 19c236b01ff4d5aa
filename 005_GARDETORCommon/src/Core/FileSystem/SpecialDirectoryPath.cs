namespace GARDETOR.Common.Core.FileSystem {
	/// <summary>
	/// Known folders that CreateDirectoryPath can resolve.
	/// </summary>
	public enum SpecialDirectoryPath {
		ApplicationCommonDocumentsAdmin,
		ApplicationCommonDocumentsUser,
		ApplicationUserDocuments,		
		CommonApplicationData,
		CommonDocuments,
		Temporary,
		UserApplicationData,
		UserDesktop,
		UserDocuments
	}
}
