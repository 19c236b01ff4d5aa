namespace GARDETOR.Common.Core.FileSystem {
	/// <summary>
	/// An File virtualisation is the possibility to pass a file from one IFileOperation object to the next in a line of IFileManipulation objects FileManipulatorA->FileManipulatorB->FileManipulatorC.
	/// An FileOperation has the possibility to return a initial or process specific designated physical FilePath.
	/// </summary>
	public interface IFileOperation {
		/// <summary>
		/// Returns the path where Process will place the file.
		/// </summary>
		IFilePath GetDesignatedTargetFilePath(IFilePath initialFilePath);
		/// <summary>
		/// Returns the path of the processed file, which can then be passed on to the next
		/// operation.
		/// </summary>
		IFilePath Process(IFilePath initialFilePath);		
	}
}
