namespace GARDETOR.Common.Core.Data.Ini {
	/// <summary>
	/// The above factory definition provide methods to instantiate fundamental ini components like IniDocument, IniEntry, IniSection and IniSectionList. 
	/// </summary>
	public interface IIniFactory : IPropertySetConverter<IIniDocument>, ISerializerFactory<IIniDocument> {
		/// <summary>
		/// Creates an empty document.
		/// </summary>
		IIniDocument CreateIniDocument();
		/// <summary>
		/// Creates a copy of the given document.
		/// </summary>
		IIniDocument CreateIniDocument(IIniDocument iniToCopy);

		/// <summary>
		/// The copy overloads create new items with the same content as the item passed in.
		/// </summary>
		IIniEntry CreateIniEntry(string name, string value, string description);
		IIniEntry CreateIniEntry(IIniEntry entryToCopy);

		/// <summary>
		/// Creates a section with the given name and description.
		/// </summary>
		IIniSection CreateIniSection(string name, string description);
		IIniSection CreateIniSection(IIniSection sectionToCopy);
	}	
}
