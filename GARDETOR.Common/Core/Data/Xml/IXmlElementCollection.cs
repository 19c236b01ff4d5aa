/*
 * Ordered, namespaced collection of XML elements, reachable by name or by index, with insert and
 * remove at a position. Add accepts any property set and returns the element it becomes.
 */
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Data.Xml {
	public interface IXmlElementCollection : IPropertySetCollection, ICultureSpecific {
		IXmlElement Add(IPropertySet propertySet);
		IXmlNamespace Namespace { get; }
		bool Contains(string elementName);
		bool Remove(string elementName);
		int IndexOf(IXmlElement item);
		void Insert(int index, IXmlElement item);
		IXmlElement this[string xmlElementName] { get; }
		IXmlElement this[int index] { get; }
		void RemoveAt(int index);
		IList<string> ElementNames { get; }
		void Update(IXmlElementCollection xmlElementCollection);
	}
}
