/*
 * Presents the attributes of one wrapped XElement as a mutable set of string properties. Every
 * read and write goes straight to the underlying LINQ to XML element, so no attribute values are
 * cached. Lookups by name try the bare name first and then the owner element's namespace, and each
 * read returns a new XmlAttribute wrapper. The instance is also its own enumerator: GetEnumerator
 * takes a snapshot of the attribute names, MoveNext advances a shared cursor, and Current resolves
 * each name through the indexer. Update copies string properties from another culture-specific set
 * and takes over its culture.
 */
using GARDETOR.Common.Core.Data;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GARDETOR.Common.Core.Data.Xml
{
    internal class XmlAttributeCollection : AObservableClass, IXmlAttributeCollection, System.Collections.Generic.IEnumerator<IProperty>
    {
        private XmlFactory _xmlFactory;
        /// <summary>
        /// Element whose XElement holds the attributes; a derived XmlElement sets this to itself
        /// after the base constructor has run.
        /// </summary>
        protected XmlElement _xmlAttributesOwnerElement;

        private IList<string> _attributeNames;

        /// <summary>
        /// Culture handed to every attribute wrapper the indexer creates; Update replaces it with
        /// the source's culture.
        /// </summary>
        protected CultureInfo _cultureInfo = null;

        public CultureInfo CultureInformation { get { return _cultureInfo; } }

        /// <summary>
        /// The owner may be null, in which case the culture stays null until a derived constructor
        /// or Update sets it.
        /// </summary>
        public XmlAttributeCollection(XmlFactory xmlFactory, XmlElement xmlAttributesOwnerElement)
            : base()
        {
            _xmlFactory = xmlFactory;
            _xmlAttributesOwnerElement = xmlAttributesOwnerElement;

            if (_xmlAttributesOwnerElement != null)
                _cultureInfo = xmlAttributesOwnerElement.CultureInformation;
        }

        /// <summary>
        /// Example: for the name "unit", an attribute without a namespace is found first; if there
        /// is none, "unit" in the owner's namespace URI is tried; if both miss,
        /// KeyNotFoundException is raised.
        /// </summary>
        public IXmlAttribute this[string attributeName]
        {
            get
            {
                var xattributein = _xmlAttributesOwnerElement.XElement.Attribute(System.Xml.Linq.XName.Get(attributeName));
                if (xattributein == null)
                    xattributein = _xmlAttributesOwnerElement.XElement.Attribute(System.Xml.Linq.XName.Get(attributeName, _xmlAttributesOwnerElement.Namespace.NamespaceURI));

                if (xattributein == null)
                    throw new KeyNotFoundException("Attribute '" + attributeName + "' ist in XML Element '" + Name + "' nicht enthalten.");

                return new XmlAttribute(xattributein, new XmlNamespace(_xmlAttributesOwnerElement.XElement, xattributein.Name), CultureInformation);
            }
            // Writing goes through the IPropertySet indexer, so its name check and string-value
            // requirement apply here too.
            set
            {
                ((IPropertySet)this)[attributeName] = value;
            }
        }

        IProperty IPropertySet.this[string propertyName]
        {
            get { return this[propertyName]; }
            set
            {
                // The property's own name must equal the key; otherwise the call throws and
                // nothing is written.
                if (!value.Name.Equals(propertyName))
                    throw new Exception("Implementierungs Fehler: angegebener Propery Name (" + propertyName + ") bei PropertySet Indexer stimmt nicht mit IProperty.Name (" + value.Name + ") überein.");

                IProperty<string> iprop = value as IProperty<string>;
                if (iprop == null)
                    throw new ArgumentException();

                // The attribute is set under the bare name, not the owner's namespace; a null
                // Value removes the attribute, as SetAttributeValue does for null.
                _xmlAttributesOwnerElement.XElement.SetAttributeValue(propertyName, iprop.Value);
            }
        }

        /// <summary>
        /// Shared cursor for the self-enumeration; -1 means before the first name.
        /// </summary>
        int _enumeratorCount = -1;

        #region IXmlAttributeCollection Members

        /// <summary>
        /// Builds a new list on every read. Names come from XName.ToString, so "a" stays "a" while
        /// an attribute in namespace urn:x appears as "{urn:x}a", a form the indexer and Contains
        /// accept back. Namespace declarations are attributes of the XElement and are listed too.
        /// </summary>
        public IList<string> AttributeNames
        {
            get
            {
                _attributeNames = new List<string>();
                foreach (var xatt in _xmlAttributesOwnerElement.XElement.Attributes())
                {
                    _attributeNames.Add(xatt.Name.ToString());
                }

                return _attributeNames;
            }
        }

        #endregion IXmlAttributeCollection Members

        #region ICollection<IAttribute> Members

        /// <summary>
        /// Only string properties can be added. An XmlAttribute already in the owner's namespace is
        /// attached as is; any other property is rebuilt through the factory for this culture in
        /// that namespace. LINQ to XML throws if an attribute of the same name already exists on
        /// the element.
        /// </summary>
        public IXmlAttribute Add(IProperty item)
        {
            var prop = item as IProperty<string>;
            if (prop == null)
                throw new ArgumentException();

            XmlAttribute item2 = item as XmlAttribute;
            if (item2 == null || !this.Namespace.NamespaceURI.Equals(item2.Namespace.NamespaceURI))
                item2 = GARDETOR.Global.Core.Data.XmlFactoryProvider[CultureInformation].CreateXmlAttribute(prop.Name, Namespace, prop.Value as string) as XmlAttribute;

            _xmlAttributesOwnerElement.XElement.Add(item2.XAttribute);
            return item2;
        }

        void System.Collections.Generic.ICollection<IProperty>.Add(IProperty item)
        {
            this.Add(item);
        }

        public void Clear()
        {
            _xmlAttributesOwnerElement.XElement.RemoveAttributes();
        }

        public bool Contains(IProperty item)
        {
            return this.Contains(item.Name);
        }

        public bool Contains(string attributeName)
        {
            // Looks up the name exactly as given, without the namespace fallback the indexer uses.
            return _xmlAttributesOwnerElement.XElement.Attribute(attributeName) != null;
        }

        public void CopyTo(IProperty[] array, int arrayIndex)
        {
            throw new NotImplementedException();
        }

        public int Count
        {
            get
            {
                // Counts by walking the live attributes, so the result follows the XElement,
                // namespace declarations included.
                int count = 0;
                foreach (var att in _xmlAttributesOwnerElement.XElement.Attributes())
                    count++;

                return count;
            }
        }

        public virtual string Description
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(IProperty item)
        {
            return this.Remove(item.Name);
        }

        public bool Remove(string attributeName)
        {
            // Setting the value to null deletes the attribute if the element has it.
            _xmlAttributesOwnerElement.XElement.SetAttributeValue(attributeName, null);
            return true;
        }

        #endregion ICollection<IAttribute> Members

        #region IDataManager Members

        public virtual string Name
        {
            get { return _xmlAttributesOwnerElement.XElement.Name.LocalName; }
            set
            {
                throw new NotSupportedException("Implementierungs Fehler: an AttributCollection kann Name nicht neu gesetzt werden.");
            }
        }

        string IPropertySet.Name
        {
            get { return this.Name; }
            set { throw new NotImplementedException("Der Name des Elements lässt sich nicht von der XmlAttributCollection aus verändern."); }
        }

        public virtual IXmlNamespace Namespace
        {
            get { return _xmlAttributesOwnerElement.Namespace; }
            set { throw new NotSupportedException("An Attributcollection kann Namespace nicht geändert werden."); }
        }

        public IList<string> PropertyNames
        {
            get { return this.AttributeNames; }
        }

        public virtual IPropertySetCollection PropertySets
        {
            get { throw new NotSupportedException("XmlAttribute können nicht rekursiv sein."); }
        }

        #endregion IDataManager Members

        #region IEnumerable<IAttribute> Members

        IEnumerator<IProperty> System.Collections.Generic.IEnumerable<IProperty>.GetEnumerator()
        {
            // Resetting the cursor here lets a foreach restart over the same instance; the
            // non-generic path resets it the same way.
            _enumeratorCount = -1;
            // The names are fixed here, so attributes added during a loop are not visited, and one
            // removed during it makes Current throw KeyNotFoundException.
            _enumeratorAttributeNames = AttributeNames;
            return this;
        }

        #endregion IEnumerable<IAttribute> Members

        #region IEnumerable Members

        IList<string> _enumeratorAttributeNames;

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            _enumeratorCount = -1;
            _enumeratorAttributeNames = AttributeNames;
            return this;
        }

        #endregion IEnumerable Members

        #region IEnumerator<IAttribute> Members

        /// <summary>
        /// Valid only after MoveNext has returned true; each read builds a fresh wrapper through
        /// the indexer.
        /// </summary>
        public IProperty Current
        {
            get { return this[_enumeratorAttributeNames[_enumeratorCount]]; }
        }

        public void Dispose()
        {
        }

        #endregion IEnumerator<IAttribute> Members

        #region IEnumerator Members

        object System.Collections.IEnumerator.Current
        {
            get { return ((System.Collections.Generic.IEnumerator<IProperty>)this).Current; }
        }

        /// <summary>
        /// Example with names a and b: the cursor goes from -1 to 0 (true), then to 1 (true), then
        /// to 2 (false). An empty snapshot returns false without moving the cursor. Because the
        /// cursor lives on the instance, two loops over the same collection at once move the same
        /// cursor.
        /// </summary>
        public bool MoveNext()
        {
            if (_enumeratorAttributeNames.Count == 0)
                return false;
            _enumeratorCount++;
            if (_enumeratorCount >= _enumeratorAttributeNames.Count)
                return false;
            return true;
        }

        public void Reset()
        {
            _enumeratorCount = -1;
        }

        #endregion IEnumerator Members

        /// <summary>
        /// The source must be culture-specific. Its culture is taken over before any value is
        /// written, and each string property is written into the owner's namespace, adding or
        /// replacing it. A non-string property throws partway, and the properties before it stay
        /// written.
        /// </summary>
        public void Update(IPropertySet propertySet)
        {
            var icult = propertySet as ICultureSpecific;
            if (icult == null)
                throw new NotSupportedException("XmlAttributeCollection kann nur mit ICultureSpecific geupdated werden, nicht mit normalem IProperty oder dergleichen.");

            _cultureInfo = icult.CultureInformation;

            foreach (var prop in propertySet)
            {
                var prop2 = prop as IProperty<string>;
                if (prop2 == null)
                    throw new ArgumentException();

                _xmlAttributesOwnerElement.XElement.SetAttributeValue(System.Xml.Linq.XName.Get(prop.Name, Namespace.NamespaceURI), prop2.Value);
            }
        }

        public void Update(IXmlAttributeCollection xmlAttributeCollection)
        {
            Update((IPropertySet)xmlAttributeCollection);
        }

        /// <summary>
        /// After the null and base-equality checks, this requires an equal element name and
        /// namespace. It then checks that each attribute of this instance exists by name in the
        /// other. Values are not compared, and attributes found only in the other are not checked.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (base.Equals(obj))
                return true;

            IXmlAttributeCollection item = obj as IXmlAttributeCollection;
            if (item == null)
                return false;

            if (!Name.Equals(item.Name))
                return false;

            if (!Namespace.Equals(item.Namespace))
                return false;

            foreach (var att in this)
            {
                if (!item.Contains(att))
                    return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Equal collections always share the element name, so the hash is taken from it.
            return Name.GetHashCode();
        }
    }
}
