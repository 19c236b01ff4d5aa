namespace GARDETOR.Common.Core.Data.Ini {
	/// <summary>
	/// An IIniDocument contains all entries for a Ini File
	/// Look at the given Reference link for more information about Ini files
	/// </summary>
	/// <reference>http://en.wikipedia.org/wiki/INI_file</reference>
	public interface IIniDocument : IIniSection {    
		/// <summary>
		/// Takes over the content of another document.
		/// </summary>
		new void Update(IIniDocument ini);
	}
}
