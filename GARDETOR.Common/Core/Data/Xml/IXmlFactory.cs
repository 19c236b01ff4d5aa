/*
 * Creates XML namespaces, documents, elements and attributes, and also converts documents to and
 * from property sets and makes serializers for them.
 */
using System.Xml.Linq;

namespace GARDETOR.Common.Core.Data.Xml {
	public interface IXmlFactory : IPropertySetConverter<IXmlDocument>, ISerializerFactory<IXmlDocument> {
		IXmlNamespace CreateNamespaceEmpty { get; }
		/// <summary>
		/// Builds a namespace from a LINQ to XML element and name.
		/// </summary>
		IXmlNamespace CreateNamespace(XElement xElement, XName xName);
		IXmlNamespace CreateNamespace(string namespaceURI, string prefix);
		IXmlDocument CreateXmlDocument(IXmlNamespace documentNamespace);
		IXmlElement CreateXmlElement(string name);
		IXmlElement CreateXmlElement(string name, IXmlNamespace xmlNamespace);
		IXmlAttribute CreateXmlAttribute(string name, IXmlNamespace xmlNamespace, string value);	
	}	
}
