using System.Collections.Generic;

namespace GARDETOR.Common.Core.Data.Ini {
	/// <summary>
	/// An IIniSectionList is a generic list for IIniSections - all default IIniSectionList implementation might be based on a generic List<IIniSection>
	/// Look at the given Reference link for more information about Ini files
	/// </summary>
	/// <reference>http://en.wikipedia.org/wiki/INI_file</reference>
	public interface IIniSectionCollection : IPropertySetCollection, ICultureSpecific {
		/// <summary>
		/// Ini-typed form of the members of IPropertySetCollection.
		/// </summary>
		bool Contains(string iniSectionName);
		/// <summary>
		/// Lists the names of the contained sections.
		/// </summary>
		IList<string> IniSectionNames { get; }
		bool Remove(string iniSectionName);
		/// <summary>
		/// Returns the section with the given name.
		/// </summary>
		IIniSection this[string iniSectionName] { get; }
		/// <summary>
		/// Takes over the content of another section collection.
		/// </summary>
		void Update(IIniSectionCollection iniSectionCollection);
	}
}
