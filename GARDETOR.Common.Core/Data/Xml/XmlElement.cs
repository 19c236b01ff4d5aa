/*
 * Wraps one LINQ to XML element as a property set whose properties are its attributes, its text
 * value, its comments and its child elements. Attribute handling comes from the base collection,
 * which here points back to this same instance. Child elements are wrapped lazily in an
 * XmlElementCollection on first access. Comments are exposed as a single Description string, and
 * namespace changes are pushed both up the tree, as declarations toward the root, and down to all
 * children.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GARDETOR.Common.Core.Data.Xml
{
    internal class XmlElement : XmlAttributeCollection, IXmlElement
    {
        private XmlFactory _xmlFactory;
        private XmlElement _parentElement;

        private IXmlNamespace _xmlNamespace;

        protected System.Xml.Linq.XElement _xElement;

        private XmlElementCollection _xmlElementCollection;

        /// <summary>
        /// The base constructor gets null because this cannot be passed in a constructor
        /// initializer, so the owner and the culture are set here instead: the parent's culture if
        /// there is a parent, else the factory's.
        /// </summary>
        public XmlElement(XmlFactory xmlFactory, XmlElement parent, System.Xml.Linq.XElement xElement, IXmlNamespace xmlNamespace)
            : base(xmlFactory, null)
        {
            _xmlFactory = xmlFactory;
            _xmlAttributesOwnerElement = this;
            _parentElement = parent;
            _cultureInfo = _parentElement != null ? _parentElement.CultureInformation : _xmlFactory.CultureInformation;

            _xElement = xElement;
            _xmlNamespace = xmlNamespace;
        }

        public bool HasElements { get { return Elements.Count != 0; } }

        /// <summary>
        /// Built on first access from the children present at that moment; children added later
        /// must go through the collection so its list stays in step with the XML. HasElements also
        /// forces this build.
        /// </summary>
        public IXmlElementCollection Elements
        {
            get
            {
                if (_xmlElementCollection == null)
                {
                    _xmlElementCollection = new XmlElementCollection(_xmlFactory, this);
                }
                return _xmlElementCollection;
            }
        }

        public void AddComment(string comment)
        {
            XElement.Add(new System.Xml.Linq.XComment(comment));
        }

        /// <summary>
        /// Only direct child comment nodes are returned, in document order, and a new list is built
        /// on each read.
        /// </summary>
        public IList<string> Comments
        {
            get
            {
                List<string> comments = new List<string>();

                foreach (var child in _xElement.Nodes())
                {
                    var comment = child as System.Xml.Linq.XComment;
                    if (comment != null)
                        comments.Add(comment.Value);
                }

                return comments;
            }
        }

        private void RemoveComments()
        {
            // Comments are collected before removal so the tree is not changed while its node
            // sequence is being enumerated.
            var children = new List<System.Xml.Linq.XComment>();
            foreach (var child in _xElement.Nodes())
            {
                var comment = child as System.Xml.Linq.XComment;
                if (comment != null)
                    children.Add(comment);
            }

            foreach (var child in children)
                child.Remove();
        }

        /// <summary>
        /// With no comments this returns an empty string, with one comment its text, and with more
        /// the comments joined by ListHelper using the same separator and brackets that the setter
        /// splits on.
        /// </summary>
        public override string Description
        {
            get
            {
                if (Comments.Count == 0)
                    return "";

                if (Comments.Count == 1)
                    return Comments[0];

                return ListHelper.ListToString(Comments, ",", "<", ">", null, false, true, Global.Core.Print.Format.General);
            }
            set
            {
                RemoveComments();
                foreach (var item in  ListHelper.StringToList(value, ",", "<", ">", false))
                {
                    AddComment(item);
                }
            }
        }

        public override string Name
        {
            get { return _xElement.Name.LocalName; }
            // The new name keeps the current namespace: with namespace urn:x, setting "item" gives
            // item in urn:x.
            set { _xElement.Name = System.Xml.Linq.XName.Get(value, Namespace.NamespaceURI); }
        }

        /// <summary>
        /// The source must be culture-specific. Attributes whose names already exist are
        /// overwritten and others are added. Source comments are appended after any existing ones,
        /// and child elements are merged by name through the collection's Update.
        /// </summary>
        public void Update(IXmlElement xmlElement)
        {
            var icult = xmlElement as ICultureSpecific;
            if (icult == null)
                throw new NotSupportedException("XmlElement kann nur mit ICultureSpecific geupdated werden, nicht mit normalem IProperty oder dergleichen.");

            _cultureInfo = icult.CultureInformation;

            // Assigning Value replaces the element's whole content, including child elements and
            // comments, so it is only done when the source has no child elements; attributes,
            // comments and children are copied in afterwards.
            if (!xmlElement.HasElements)
                Value = xmlElement.Value;

            foreach (IXmlAttribute att in xmlElement)
            {
                if (Contains(att))
                    this[att.Name] = att;
                else
                    Add(att);
            }

            foreach (var comment in xmlElement.Comments)
            {
                AddComment(comment);
            }

            Elements.Update(xmlElement.Elements);
        }

        /// <summary>
        /// Reading concatenates the text of all descendants; writing replaces all content of the
        /// element with one text node.
        /// </summary>
        public string Value
        {
            get { return _xElement.Value; }
            set { _xElement.Value = value; }
        }

        public override IPropertySetCollection PropertySets
        {
            get { return Elements; }
        }

        /// <summary>
        /// Falls back to a cached empty namespace when none was given, so the getter never returns
        /// null.
        /// </summary>
        public override IXmlNamespace Namespace
        {
            get
            {
                if (_xmlNamespace == null)
                    _xmlNamespace = new XmlNamespace(System.Xml.Linq.XNamespace.None.NamespaceName, "");

                return _xmlNamespace;
            }
            set
            {
                // Reads through the getter, so an element with no namespace compares against the
                // empty namespace.
                if (Namespace.Equals(value))
                    return;

                // The converted namespace is stored, declared up the tree, applied to this
                // element's XName with the local name unchanged, and then pushed down to all
                // children, each of which repeats these steps.
                var newNamespace = XmlNamespace.Convert(value);
                _xmlNamespace = newNamespace;
                AddNamespace(newNamespace);
                XElement.Name = newNamespace.XNamespace + Name;
                (Elements as XmlElementCollection).Namespace = newNamespace;
            }
        }


        /// <summary>
        /// When a parent is attached, the namespaces queued while this element had no parent are
        /// handed up to it and the queue is emptied.
        /// </summary>
        internal XmlElement ParentElement
        {
            get { return _parentElement; }
            set
            {
                _parentElement = value;
                foreach (var xNamespace in _namespacesListForRoot)
                {
                    _parentElement.AddNamespace(xNamespace);
                }
                _namespacesListForRoot.Clear();
            }
        }

        private IList<IXmlNamespace> _namespacesListForRoot = new List<IXmlNamespace>();

        /// <summary>
        /// Empty namespaces are ignored. With a parent, the namespace is passed upward until an
        /// element without a parent is reached.
        /// </summary>
        internal void AddNamespace(IXmlNamespace xmlNamespace)
        {
            if (xmlNamespace.IsNone)
                return;

            if (_parentElement != null)
            {
                _parentElement.AddNamespace(xmlNamespace);
                return;
            }

            var xdoc = this as XmlDocument;
            if (xdoc == null || !_namespacesListForRoot.Contains(xmlNamespace))
            {
                _namespacesListForRoot.Add(xmlNamespace);
                return;
            }

            // The DocumentNamespaces check writes the declaration once per namespace, so a second
            // xmlns attribute for the same namespace is not added.
            if (!xdoc.DocumentNamespaces.Contains(xmlNamespace))
            {
                xdoc.DocumentNamespaces.Add(xmlNamespace);
                XmlAttribute xmlAttribute = null;

                // No prefix gives a default declaration xmlns="uri"; a prefix p gives
                // xmlns:p="uri".
                if (string.IsNullOrWhiteSpace(xmlNamespace.Prefix))
                    xmlAttribute = new XmlAttribute(
                            new System.Xml.Linq.XAttribute("xmlns", xmlNamespace.NamespaceURI),
                            Namespace, CultureInformation);
                else
                    xmlAttribute = new XmlAttribute(
                            new System.Xml.Linq.XAttribute(System.Xml.Linq.XNamespace.Xmlns + xmlNamespace.Prefix, xmlNamespace.NamespaceURI),
                            Namespace, CultureInformation);

                this.Add(xmlAttribute);
            }
        }

        internal System.Xml.Linq.XName XName { get { return _xElement.Name; } }

        internal System.Xml.Linq.XElement XElement { get { return _xElement; } }

        #region IXmlElement Members

        IXmlAttribute IXmlElement.this[string attributeName]
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        #endregion IXmlElement Members

        #region Equals

        /// <summary>
        /// Two wrappers are equal only if their names and namespaces match and they wrap the same
        /// XElement instance, since XElement keeps reference equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            var item = obj as IXmlElement;
            if (item == null)
                return false;

            if (!Name.Equals(item.Name))
                return false;

            if (!Namespace.Equals(item.Namespace))
                return false;

            var item2 = item as XmlElement;
            if (item2 == null)
                return false;

            if (!_xElement.Equals(item2._xElement))
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            // Uses the XName, which equal instances share because they wrap the same node.
            return _xElement.Name.GetHashCode();
        }

        public override string ToString()
        {
            return _xElement.ToString();
        }

        #endregion Equals

        #region IXmlElement

        public IXmlElement SelectElement(string xPathExpression)
        {
            throw new NotImplementedException("Ist in PCL nicht implementiert. Muss in konkreter Klasse angelegt werden. siehe https://msdn.microsoft.com/en-us/library/system.xml.xpath.extensions_methods(v=vs.110).aspx ");
        }

        public IList<IXmlElement> SelectElements(string xPathExpression)
        {
            throw new NotImplementedException("Ist in PCL nicht implementiert. Muss in konkreter Klasse angelegt werden. siehe https://msdn.microsoft.com/en-us/library/system.xml.xpath.extensions_methods(v=vs.110).aspx ");
        }

        #endregion IXmlElement
    }
}
