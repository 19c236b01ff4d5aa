/*
 * Builds an XML object model over System.Xml.Linq for one culture: namespaces, documents,
 * elements, attributes and a serializer. It also converts a property set into an XML document.
 * Every public creating or converting method first checks the captured authorization manager and
 * returns null, or does nothing, when it is not initialized. Conversion walks a property set
 * recursively: each set becomes an element named after it, its description becomes a comment, its
 * properties become attributes written as text in this factory's culture, and each child set
 * becomes a child element in the same namespace.
 */
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Resources;
using GARDETOR.Global;
using System;
using System.Globalization;
using System.Xml.Linq;

namespace GARDETOR.Common.Core.Data.Xml
{
    internal class XmlFactory : IXmlFactory
    {
        #region Fields

        /// <summary>
        /// Taken from the global default when the factory is created; every gated method reads its
        /// Initialized flag.
        /// </summary>
        private Licensing.IAuthorizationManager
            _authorizationManager = GARDETOR.Global.Core.AuthorizationManagerDefault;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The culture is fixed for the factory's lifetime and governs how property values are
        /// turned into attribute text.
        /// </summary>
        public XmlFactory(CultureInfo cultureInfo)
        {
            CultureInformation = cultureInfo;
        }

        #endregion Constructors

        #region Properties

        public CultureInfo CultureInformation { get; }

        #endregion Properties

        #region Methods

        public IXmlNamespace CreateNamespace(XElement xElement, XName xName)
        {
            return new XmlNamespace(xElement, xName);
        }

        public IXmlNamespace CreateNamespace(string namespaceURI, string prefix)
        {
            return new XmlNamespace(namespaceURI, prefix);
        }

        public IXmlNamespace CreateNamespaceEmpty
        {
            // Each read returns a new namespace with no URI and no prefix, since XNamespace.None
            // has an empty name.
            get { return new XmlNamespace(XNamespace.None.NamespaceName, ""); }
        }

        public IXmlDocument CreateXmlDocument(IXmlNamespace documentNamespace)
        {
            // Without an initialized authorization manager no document is created and callers
            // receive null.
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            // The document starts as version 1.0, UTF-8, standalone, with a single element named
            // root; Convert later sets its name from the property set.
            XmlDocument xmlDocument = new XmlDocument(this,
                                              new XDocument(
                                                 new XDeclaration("1.0", "utf-8", "yes"),
                                                 new XElement("root")),
                                              documentNamespace);
            return xmlDocument;
        }

        /// <summary>
        /// Wraps an existing XElement under the given parent, without the authorization check, for
        /// use inside this assembly.
        /// </summary>
        internal XmlElement CreateXmlElement(XmlElement parent,
                                             XElement xElement,
                                             IXmlNamespace xmlNamespace)
        {
            return new XmlElement(this, parent, xElement, xmlNamespace);
        }

        public IXmlElement CreateXmlElement(string name)
        {
            // Delegates with the empty namespace, so the element has no namespace; it also returns
            // null when authorization is missing.
            return CreateXmlElement(name, CreateNamespaceEmpty);
        }

        public IXmlElement CreateXmlElement(string name,
                                            IXmlNamespace xmlNamespace)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            // Any IXmlNamespace implementation is turned into the concrete XmlNamespace, which
            // supplies the XNamespace needed to build the qualified name.
            XmlNamespace xmlNamespaceAsXmlNamespace = XmlNamespace.Convert(xmlNamespace);

            XElement xElement = null;
            xElement = new XElement(xmlNamespaceAsXmlNamespace.XNamespace + name);
            // The new element has no parent; attaching it is left to the caller.
            return new XmlElement(this, null, xElement, xmlNamespaceAsXmlNamespace);
        }

        public IXmlAttribute CreateXmlAttribute(string name,
                                                IXmlNamespace xmlNamespace,
                                                string value)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            // The attribute name is qualified with the namespace URI; an empty URI yields an
            // unqualified name.
            var xAttribute = new XAttribute(XName.Get(name, xmlNamespace.NamespaceURI), value);

            return new XmlAttribute(xAttribute, xmlNamespace, CultureInformation);
        }

        public Data.ISerializer<IXmlDocument> CreateSerializer()
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            return new XmlSerializer(this);
        }

        /// <summary>
        /// The target takes the source's name, a comment for a non-blank description and one
        /// attribute per property. Then it gets one child element per inner property set, each
        /// filled by a recursive call and reusing the parent's namespace.
        /// </summary>
        private void ConvertPropertySetToXmlElement(Data.IPropertySet sourcePropertySet,
                                                    XmlElement targetXmlElement)
        {
            targetXmlElement.Name = sourcePropertySet.Name;

            if (!string.IsNullOrWhiteSpace(sourcePropertySet.Description))
            {
                targetXmlElement.AddComment(sourcePropertySet.Description);
            }

            foreach (IProperty property in sourcePropertySet)
            {
                targetXmlElement.Add(ConvertPropertyToXmlAttribute(property,
                                                                   targetXmlElement.Namespace));
            }

            foreach (var innerSourcePropertySet in sourcePropertySet.PropertySets)
            {
                XmlElement targetInnerXmlElement =
                    CreateXmlElement(innerSourcePropertySet.Name,
                                     targetXmlElement.Namespace) as XmlElement;

                // Each child is attached before it is filled, so the element order follows the
                // order of PropertySets.
                targetXmlElement.Elements.Add(targetInnerXmlElement);

                ConvertPropertySetToXmlElement(innerSourcePropertySet, targetInnerXmlElement);
            }
        }

        private IXmlAttribute ConvertPropertyToXmlAttribute(Data.IProperty sourceProperty,
                                                            IXmlNamespace xmlNamespace)
        {
            string valueToBeSerialized = "";

            ICultureSpecific sourcePropertyAsCultureSpecific =
                sourceProperty as ICultureSpecific;

            // A culture-specific property must be a string property already formatted for this
            // factory's culture, and its value is written unchanged. Any other property is
            // converted to text by TypeConversionHelper using CultureInformation.
            if (sourcePropertyAsCultureSpecific != null)
            {
                IProperty<string> sourcePropertyAsCultureSpecificProperty =
                    sourceProperty as IProperty<string>;

                if (!(sourceProperty is IProperty<string>))
                {
                    throw new ArgumentException(
                        String.Format(Exceptions.PropertySetConverterCultureSpecificButNotInterpretable,
                                      sourceProperty.Name));
                }

                // CultureInfo defines no != operator, so the instances are compared by reference;
                // a separate but equal culture object is rejected too.
                if (sourcePropertyAsCultureSpecific.CultureInformation != CultureInformation)
                {
                    throw new ArgumentException(
                        String.Format(Exceptions.PropertySetConverterCultureSpecificDiffering,
                                      sourceProperty.Name,
                                      sourcePropertyAsCultureSpecific.CultureInformation.DisplayName,
                                      CultureInformation.DisplayName));
                }

                valueToBeSerialized = sourcePropertyAsCultureSpecificProperty.Value;
            }
            else
            {
                valueToBeSerialized = Conversion.TypeConversionHelper.ObjectToString(
                    sourceProperty.Value,
                    CultureInformation);
            }

            var xAttribute = new XAttribute(XName.Get(sourceProperty.Name,
                                                      xmlNamespace.NamespaceURI),
                                            valueToBeSerialized);

            return new XmlAttribute(xAttribute, xmlNamespace, CultureInformation);
        }

        public IXmlDocument Convert(Data.IPropertySet sourcePropertySet,
                                    CultureInfo targetCultureInfo)
        {
            if (!_authorizationManager.Initialized)
            {
                return null;
            }

            // A source that is already an IXmlDocument is returned as is, provided its culture is
            // the target culture.
            IXmlDocument xmlDocument = sourcePropertySet as IXmlDocument;

            if (xmlDocument != null)
            {
                // just return
                if (xmlDocument.CultureInformation != targetCultureInfo)
                {
                    throw new ArgumentException(
                        String.Format(Exceptions.PropertySetConverterCultureSpecificDiffering,
                                      xmlDocument.Name,
                                      xmlDocument.CultureInformation.DisplayName,
                                      targetCultureInfo.DisplayName));
                }

                return xmlDocument;
            }

            // A new document is filled in this factory's culture; targetCultureInfo is only used
            // for the pass-through check above.
            xmlDocument = CreateXmlDocument(CreateNamespaceEmpty);

            ConvertPropertySetToXmlElement(sourcePropertySet, xmlDocument as XmlElement);

            return xmlDocument;
        }

        public void Convert(IXmlDocument sourcePropertySet,
                            Data.IPropertySet targetPropertySet,
                            CultureInfo sourceCultureInfo)
        {
            if (!_authorizationManager.Initialized)
            {
                return;
            }

            Convert((IXmlElement)sourcePropertySet, targetPropertySet, sourceCultureInfo);
        }

        private void Convert(IXmlElement sourcePropertySet,
                             Data.IPropertySet targetPropertySet,
                             CultureInfo sourceCultureInfo)
        {
            throw new NotImplementedException(@"Methode implementiert, aber noch nicht getestet");
        }

        #endregion Methods
    }
}
