/*
 * Declares the memento environment, a culture-specific serializer factory for mementos. It
 * rebuilds mementos and originators from property sets and lets callers register ordered request
 * handlers that create them. Renamed type names are resolved through OnGetUpdatedTypeNameRequest.
 * Mementos are read and written as INI, XML or compressed XML files, each method taking a file
 * path and a culture, and XML methods also taking a CryptographyAlgorithm.
 */
using System.Globalization;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Cryptography;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core
{
    public interface IEnvironmentMemento : ISerializerFactory<IMemento>, ICultureSpecific
    {
        event GetUpdatedTypeNameRequest OnGetUpdatedTypeNameRequest;
        /// <summary>
        /// Each registration pairs a handler with a DelegateOrder position instead of subscribing
        /// to an event directly.
        /// </summary>
        void AddCreateMementoRequestHandler(CreateMementoRequest delegat, DelegateOrder order);
        void AddCreateOriginatorRequestHandler(CreateOriginatorRequest delegat, DelegateOrder order);
        IMementoMetaInformationLookUpTable CreateMementoMetaInformationLookUpTable(IPropertySet lookUpTableRepresentation);
        IMemento CreateMemento(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable);
        IMementoOriginator CreateOriginator(object memento);
        string GetUpdatedTypeRepresentationFull(string typeRepresentationFull);
        IMementoHelper MementoHelper { get; }
        IMementoManager MementoManager { get; }
        /// <summary>
        /// Unlike the XML readers, the INI reader fills a memento the caller supplies instead of
        /// returning a new one.
        /// </summary>
        void MementoFromIni(IFilePath filePath, CultureInfo cultureInfo, IMemento mementoToFill);
        IMemento MementoFromXml(IFilePath filePath, CultureInfo cultureInfo, CryptographyAlgorithm encryption);
        IMemento MementoFromXmlCompressed(IFilePath filePath, CultureInfo cultureInfo, CryptographyAlgorithm encryption);
        void MementoToIni(IFilePath filePath, CultureInfo cultureInfo, IMemento mementoToSerialize, string headerText);
        void MementoToXml(IFilePath filePath, CultureInfo cultureInfo, CryptographyAlgorithm encryption, IMemento mementoToSerialize);
        void MementoToXmlCompressed(IFilePath filePath, CultureInfo cultureInfo, CryptographyAlgorithm encryption, IMemento mementoToSerialize);
    }
}
