namespace GARDETOR.Common.Core.Data.Ini {
	/// <summary>
	/// An IIniSection contains a self defined Section and all IIniEntries within this
	/// Look at the given Reference link for more information about Ini files
	/// </summary>
	/// <reference>http://en.wikipedia.org/wiki/INI_file</reference>
	public interface IIniSection : IPropertySet, ICultureSpecific {
		/// <summary>
		/// Holds the nested sections of this section.
		/// </summary>
		IIniSectionCollection IniSections { get; }
		/// <summary>
		/// Hides the property indexer with an entry-typed indexer.
		/// </summary>
		IIniEntry this[string entryName] { get; set; }
		/// <summary>
		/// Takes over the content of another section.
		/// </summary>
		void Update(IIniSection iniSection);

	}
}
