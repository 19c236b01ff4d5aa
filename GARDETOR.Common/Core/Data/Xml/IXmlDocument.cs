using System.Collections.Generic;

namespace GARDETOR.Common.Core.Data.Xml {
	/// <summary>
	/// A xml document represents a parent xml element which does not belong to any namespace.
	/// </summary>
	/// <remarks>
	/// SECURITY WARNING:
	/// Xml is* mostly vulnerable ...
	/// Please refer to..
	/// https://www.owasp.org/index.php/XML_External_Entity_%28XXE%29_Processing
	/// http://msdn.microsoft.com/en-email/library/system.xml.xmldocument.xmlresolver(v=vs.110).aspx
	/// and
	/// https://www.owasp.org/index.php/.NET_Security_Cheat_Sheet
	/// </remarks>
	public interface IXmlDocument : IXmlElement {
		/// <summary>
		/// Namespaces declared on the document; by its summary the document element itself belongs
		/// to no namespace.
		/// </summary>
		IList<IXmlNamespace> DocumentNamespaces { get; }
	}
}
