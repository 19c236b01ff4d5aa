using System.Collections.Generic;

namespace GARDETOR.Common.Core.Data.Xml {
	/// <remarks>
	/// In a relational datamodel this interface could be defined as a row of a table. As a row it may contain values of different data types. As a row it does not need to have a name although there is a name property.
	/// When a specific name is not a requirement we suggest the DefaultIXmlElementName.
	/// </remarks>
	public interface IXmlElement : IPropertySet, ICultureSpecific {
		/// <summary>
		/// The text value of the element.
		/// </summary>
		string Value { get; set; }
		IXmlNamespace Namespace { get; set; }
		void AddComment(string comment);
		IList<string> Comments { get; }
		bool HasElements { get; }
		IXmlElementCollection Elements { get; }
		/// <summary>
		/// These members work on attributes, not on child elements.
		/// </summary>
		bool Contains(string attributeName);
		IXmlAttribute this[string attributeName] { get; set; }
		/// <summary>
		/// Removes an attribute by name.
		/// </summary>
		bool Remove(string attributeName);
		new void Update(IXmlElement xmlElement);    
		/// <summary>
		/// Selects elements by an XPath expression; SelectElement returns a single element,
		/// SelectElements a list.
		/// </summary>
		IXmlElement SelectElement(string xPathExpression);
		IList<IXmlElement> SelectElements(string xPathExpression);
	}	
}
