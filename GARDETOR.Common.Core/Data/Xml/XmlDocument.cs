/*
 * Wraps a whole LINQ to XML document. Its root element becomes an element with no parent, and the
 * document keeps the list of namespaces declared on it.
 */
using System.Collections.Generic;

namespace GARDETOR.Common.Core.Data.Xml
{
    internal class XmlDocument : XmlElement, IXmlDocument
    {
        private System.Xml.Linq.XDocument _xDocument;

        public IList<IXmlNamespace> DocumentNamespaces { get { return _xmlNamespaces; } }

        private List<IXmlNamespace> _xmlNamespaces = new List<IXmlNamespace>();

        public XmlDocument(XmlFactory xmlFactory, System.Xml.Linq.XDocument xDocument, IXmlNamespace xmlNamespace)
            : base(xmlFactory, null, xDocument.Root, xmlNamespace)
        {
            _xDocument = xDocument;
        }

        internal System.Xml.Linq.XDocument XDocument { get { return _xDocument; } }
    }
}
