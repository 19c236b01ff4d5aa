/*
 * Property set of XML attributes with a settable namespace of its own; Add takes any property and
 * returns it as an attribute, and the indexer is retyped to IXmlAttribute.
 */
namespace GARDETOR.Common.Core.Data.Xml {
	public interface IXmlAttributeCollection : IPropertySet, ICultureSpecific {
		IXmlAttribute Add(IProperty item);
		IXmlNamespace Namespace { get; set; }
		bool Contains(string attributeName);

		System.Collections.Generic.IList<string> AttributeNames { get; }
		bool Remove(string attributeName);
		IXmlAttribute this[string attributeName] { get; set; }
		new void Update(IXmlAttributeCollection xmlAttributeCollection);
	}
}
