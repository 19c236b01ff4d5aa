/*
 * Reads and writes XML documents through the line-based serialization streams by buffering the
 * text in a memory stream and parsing or saving it with System.Xml.Linq. Both directions first
 * check the global default authorization manager and do nothing when it is not initialized;
 * reading then returns null. Any failure is rethrown wrapped in a general Exception, with the
 * cause as the inner exception.
 */
using System;
using System.IO;
using GARDETOR.Common.Core.Data;
using System.Xml.Linq;

namespace GARDETOR.Common.Core.Data.Xml
{
    internal class XmlSerializer : ISerializer<IXmlDocument>
    {
        private XmlFactory _xmlFactory;

        public XmlSerializer(XmlFactory xmlFactory)
        {
            _xmlFactory = xmlFactory;
            this.CultureInformation = _xmlFactory.CultureInformation;
        }

        public System.Globalization.CultureInfo CultureInformation { get; }

        public IXmlDocument Deserialize(ISerializationStreamReader streamReader)
        {
            if (!GARDETOR.Global.Core.AuthorizationManagerDefault.Initialized)
            {
                return null;
            }

            XmlFactory xmlFactory = _xmlFactory;

            // A culture-specific reader switches to the factory for its culture, so the document
            // is built in that culture rather than the one this serializer was created with.
            ICultureSpecific cultureSpecific = streamReader as ICultureSpecific;
            if (cultureSpecific != null)
            {
                xmlFactory = Global.Core.Data.XmlFactoryProvider[cultureSpecific.CultureInformation] as XmlFactory;
            }

            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    StreamWriter streamWriter = new StreamWriter(memoryStream);

                    // Lines are copied until the reader reports the end or returns null. Each line
                    // is rewritten with a line terminator, so the parser sees one continuous text.
                    while (!streamReader.EndOfStream)
                    {
                        string currentLine = streamReader.ReadString();

                        if (currentLine == null)
                        {
                            break;
                        }

                        streamWriter.WriteLine(currentLine);
                    }

                    streamWriter.Flush();
                    // Rewinds so the XmlReader starts at the first buffered byte.
                    memoryStream.Position = 0;

                    // DTDs are parsed, but with no resolver nothing external is fetched.
                    // Whitespace-only text is dropped, and loading fails once entity expansion
                    // exceeds 10,000,000 characters.
                    System.Xml.XmlReaderSettings xmlReaderSettings = new System.Xml.XmlReaderSettings
                    {
                        DtdProcessing = System.Xml.DtdProcessing.Parse,
                        XmlResolver = null,
                        IgnoreWhitespace = true,
                        MaxCharactersFromEntities = 10000000
                    };

                    XDocument xDocument;
                    using (System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(memoryStream, xmlReaderSettings))
                    {
                        xDocument = XDocument.Load(xmlReader, LoadOptions.None);
                    }

                    return new XmlDocument(xmlFactory,
                                           xDocument,
                                           xmlFactory.CreateNamespaceEmpty);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Exception on Deserializing an Xml File.", ex);
            }
        }

        public void Serialize(ISerializationStreamWriter streamWriter,
                              IXmlDocument objectToSerialize)
        {
            if (!GARDETOR.Global.Core.AuthorizationManagerDefault.Initialized)
            {
                return;
            }

            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // Only the concrete XmlDocument exposes the XDocument. The whole document is
                    // saved with indentation, then read back from the start.
                    StreamWriter streamWriter2 = new StreamWriter(memoryStream);

                    (objectToSerialize as XmlDocument).XDocument.Save(streamWriter2, SaveOptions.None);

                    streamWriter2.Flush();
                    memoryStream.Position = 0;
                    StreamReader streamReader = new StreamReader(memoryStream);

                    while (!streamReader.EndOfStream)
                    {
                        // ReadLine strips the line terminators, so each line reaches the writer
                        // without them.
                        string currentLine = streamReader.ReadLine();
                        streamWriter.WriteString(currentLine);
                    }

                    streamWriter.Flush();
                    streamWriter.Stream.Flush();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Exception on Serializing Xml Document " + objectToSerialize.Name + ".", ex);
            }
        }
    }
}
