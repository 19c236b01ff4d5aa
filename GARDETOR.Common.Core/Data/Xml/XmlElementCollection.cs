/*
 * Keeps an ordered list of XmlElement wrappers for the child elements of one parent element and
 * mirrors every change into the parent's XElement, so the list and the tree stay in the same
 * order. The constructor fills the list once from the existing children. Later additions, inserts,
 * replacements and removals update both the list and the tree. Children without a namespace take
 * the parent's, and Update merges another collection by name, updating matches and adding the
 * rest.
 */
using GARDETOR.Common.Core.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace GARDETOR.Common.Core.Data.Xml
{
    internal class XmlElementCollection : IXmlElementCollection
    {
        private XmlFactory _xmlFactory;
        private XmlElement _xmlParentElement;

        private System.Globalization.CultureInfo _cultureInfo;
        public System.Globalization.CultureInfo CultureInformation { get { return _cultureInfo; } }

        private List<XmlElement> _xmlElements = new List<XmlElement>();

        public XmlElementCollection(XmlFactory xmlFactory, XmlElement xmlParentElement)
        {
            _cultureInfo = xmlParentElement.CultureInformation;
            _xmlFactory = xmlFactory;
            _xmlParentElement = xmlParentElement;

            // Each existing child is wrapped with the parent as its parent and a namespace that
            // the factory derives from the child's own name.
            foreach (var xElement in _xmlParentElement.XElement.Elements())
            {
                var xmlElement = new XmlElement(_xmlFactory, _xmlParentElement,
                    xElement,
                    _xmlFactory.CreateNamespace(xElement, xElement.Name));
                _xmlElements.Add(xmlElement);
            }
        }

        public IXmlElement this[int index]
        {
            get { return _xmlElements[index]; }
            // Replaces the node in the tree and then the wrapper at the same index; only
            // XmlElement values are accepted.
            set
            {
                var item = value as XmlElement;
                if (item == null)
                    throw new NullReferenceException();

                _xmlElements[index].XElement.ReplaceWith(item.XElement);
                _xmlElements[index] = item;
            }
        }

        public int Count { get { return _xmlElements.Count(); } }

        /// <summary>
        /// A property set that is not already an XML element is converted by the factory with this
        /// collection's culture and moved into the parent's namespace before it is attached.
        /// </summary>
        public IXmlElement Add(IPropertySet propertySet)
        {
            var item = propertySet as IXmlElement;
            if (item == null)
            {
                item = _xmlFactory.Convert(propertySet, CultureInformation);
                item.Namespace = Namespace;
            }

            Add(item);
            return item;
        }

        void ICollection<IPropertySet>.Add(IPropertySet item)
        {
            this.Add(item);
        }

        /// <summary>
        /// The wrapper is added to the list and given the parent's namespace if it has none. Its
        /// namespace is then declared up the tree and its XElement attached. Only then is its
        /// parent set, which hands up any namespaces it had queued while it had no parent.
        /// </summary>
        private void Add(IXmlElement item)
        {
            var item2 = item as XmlElement;
            if (item2 == null)
                throw new NullReferenceException();

            _xmlElements.Add(item2);
            if (item2.Namespace.IsNone)
                item2.Namespace = Namespace;

            _xmlParentElement.AddNamespace(item2.Namespace);

            _xmlParentElement.XElement.Add(item2.XElement);
            item2.ParentElement = _xmlParentElement;
        }

        public void Clear()
        {
            // Each child is detached from the parent wrapper and removed from the tree before the
            // list is emptied.
            foreach (var item in _xmlElements)
            {
                item.ParentElement = null;
                item.XElement.Remove();
            }

            _xmlElements.Clear();
        }

        /// <summary>
        /// Compares names exactly through ElementNames, while the string indexer ignores case, so
        /// "Item" and "item" can give different results between the two.
        /// </summary>
        public bool Contains(string elementName)
        {
            return ElementNames.Contains(elementName);
        }

        public bool Contains(IPropertySet item)
        {
            return Contains(item.Name);
        }

        public IList<string> ElementNames
        {
            get
            {
                var result = new List<string>();
                foreach (var item in _xmlElements)
                {
                    result.Add(item.Name);
                }

                return result;
            }
        }

        public int IndexOf(IXmlElement item)
        {
            var item2 = item as XmlElement;
            if (item2 == null)
                throw new NullReferenceException();

            return _xmlElements.IndexOf(item2);
        }

        /// <summary>
        /// index must name an existing child, since the new node is placed before it; inserting at
        /// Count throws from the list indexer before anything changes.
        /// </summary>
        public void Insert(int index, IXmlElement item)
        {
            var item2 = item as XmlElement;
            if (item2 == null)
                throw new NullReferenceException();

            _xmlElements[index].XElement.AddBeforeSelf(item2.XElement);
            _xmlElements.Insert(index, item2);
        }

        public bool IsReadOnly { get { return false; } }

        /// <summary>
        /// Reads the parent's namespace; setting it assigns the converted namespace to each child,
        /// which in turn renames and updates that child's own children.
        /// </summary>
        public IXmlNamespace Namespace
        {
            get { return _xmlParentElement.Namespace; }
            internal set
            {
                var ns = XmlNamespace.Convert(value);
                foreach (var item in _xmlElements)
                {
                    item.Namespace = ns;
                }
            }
        }

        public IList<string> PropertySetNames
        {
            get
            {
                var result = new List<string>();
                foreach (var item in _xmlElements)
                {
                    result.Add(item.Name);
                }

                return result;
            }
        }

        IPropertySet IPropertySetCollection.this[string propertySetName]
        {
            get { return this[propertySetName]; }
        }

        /// <summary>
        /// Returns the first child whose local name matches, ignoring case under the current
        /// culture, or null when none does.
        /// </summary>
        public IXmlElement this[string xmlElementName]
        {
            get
            {
                foreach (var item in _xmlElements)
                {
                    if (item.Name.Equals(xmlElementName, StringComparison.CurrentCultureIgnoreCase))
                        return item;
                }

                return null;
            }
        }

        /// <summary>
        /// Removes only the first child with exactly that name, from both the tree and the list.
        /// </summary>
        public bool Remove(string elementName)
        {
            var index = ElementNames.IndexOf(elementName);
            if (index < 0)
                return false;

            RemoveAt(index);
            return true;
        }

        public bool Remove(IPropertySet item)
        {
            return Remove(item.Name);
        }

        public void RemoveAt(int index)
        {
            _xmlElements[index].XElement.Remove();
            _xmlElements.RemoveAt(index);
        }

        /// <summary>
        /// The source must be culture-specific and its culture replaces this one. Each source item
        /// either updates the child of the same name or is added as a new child.
        /// </summary>
        public void Update(IPropertySetCollection propertySetCollection)
        {
            var icult = propertySetCollection as ICultureSpecific;
            if (icult == null)
                throw new NotSupportedException("XmlElementCollection kann nur mit ICultureSpecific geupdated werden, nicht mit normalem IProperty oder dergleichen.");

            _cultureInfo = icult.CultureInformation;

            foreach (var propColitem in propertySetCollection)
            {
                if (Contains(propColitem.Name))
                    this[propColitem.Name].Update(propColitem);
                else
                    Add(propColitem);
            }
        }

        public void Update(IXmlElementCollection xmlElementCollection)
        {
            Update((IPropertySetCollection)xmlElementCollection);
        }

        /// <summary>
        /// Equal when both collections belong to equal parent elements in the same namespace; the
        /// children themselves are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            var item = obj as XmlElementCollection;
            if (item == null)
                return false;

            if (!_xmlParentElement.Equals(item._xmlParentElement))
                return false;

            if (!Namespace.Equals(item.Namespace))
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return _xmlParentElement.GetHashCode();
        }

        public void CopyTo(IPropertySet[] array, int arrayIndex)
        {
            throw new NotImplementedException();
        }

        public IEnumerator<IPropertySet> GetEnumerator()
        {
            // The conversion of List<XmlElement>.Enumerator to IEnumerator<IPropertySet> goes
            // through boxing.
            return _xmlElements.GetEnumerator();
        }

        /// <summary>
        /// Enumerates the wrapper list, so only children known to the collection are visited.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _xmlElements.GetEnumerator();
        }
    }
}
