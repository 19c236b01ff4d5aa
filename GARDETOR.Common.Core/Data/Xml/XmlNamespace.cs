/*
 * Immutable description of an XML namespace as a URI and a prefix, both held as non-null strings,
 * with the matching XNamespace created lazily on first use. Two instances are equal only when URI
 * and prefix both match ordinally, so the same URI under different prefixes gives different
 * namespaces.
 */
using System;
using System.Xml.Linq;

namespace GARDETOR.Common.Core.Data.Xml
{
    internal class XmlNamespace : IXmlNamespace
    {
        private XNamespace _xNamespace = null;
        private string _namespaceURI = "";
        private string _prefix = "";

        /// <summary>
        /// Returns the instance itself when it is already an XmlNamespace, otherwise a new copy of
        /// its URI and prefix.
        /// </summary>
        public static XmlNamespace Convert(IXmlNamespace iXmlNamespace)
        {
            XmlNamespace xmlNamespaceAsXmlNamespace = iXmlNamespace as XmlNamespace;
            if (xmlNamespaceAsXmlNamespace == null)
            {
                xmlNamespaceAsXmlNamespace = new XmlNamespace(iXmlNamespace.NamespaceURI,
                                                              iXmlNamespace.Prefix);
            }
            return xmlNamespaceAsXmlNamespace;
        }
        public XmlNamespace(XElement xElement, XName xName)
        {
            _namespaceURI = xName.NamespaceName;
            // The prefix is whatever prefix the element has in scope for that namespace, or empty
            // when none is declared.
            _prefix = xElement.GetPrefixOfNamespace(xName.Namespace) ?? "";
        }
        public XmlNamespace(string namespaceURI, string prefix)
        {
            _namespaceURI = namespaceURI == null ? "" : namespaceURI;
            _prefix = prefix == null ? "" : prefix;
        }

        public XNamespace XNamespace
        {
            get
            {
                if (_xNamespace == null)
                {
                    // A blank or whitespace-only URI maps to XNamespace.None, while IsNone reports
                    // true only for an exactly empty URI.
                    if (String.IsNullOrWhiteSpace(NamespaceURI))
                    {
                        _xNamespace = XNamespace.None;
                    }
                    else
                    {
                        _xNamespace = XNamespace.Get(NamespaceURI);
                    }
                }
                return _xNamespace;
            }
        }

        public string NamespaceURI
        {
            get { return _namespaceURI; }
        }

        public string Prefix
        {
            get { return _prefix; }
        }

        public bool IsNone
        {
            get { return _namespaceURI == ""; }
        }

        public override bool Equals(object obj)
        {
            XmlNamespace otherXmlNamespace = obj as XmlNamespace;

            if (otherXmlNamespace == null)
            {
                return false;
            }

            if (!this.NamespaceURI.Equals(otherXmlNamespace.NamespaceURI))
            {
                return false;
            }

            if (!this.Prefix.Equals(otherXmlNamespace.Prefix))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Hashing only the prefix stays consistent with Equals, since equal instances always
            // share a prefix.
            return this.Prefix.GetHashCode();
        }

        public override string ToString()
        {
            return XNamespace.ToString();
        }
    }
}
