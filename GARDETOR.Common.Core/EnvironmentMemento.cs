/*
 * Central memento service. It turns property sets into mementos and mementos back into originators
 * by asking registered handler delegates in turn, and it maps outdated type names to current ones
 * through the OnGetUpdatedTypeNameRequest event. It also reads and writes mementos as XML (plain
 * or compressed, with the requested encryption) or as INI text. Handlers are grouped by
 * DelegateOrder in sorted dictionaries, and each request stops at the first handler that sets a
 * result on the shared event-argument object. File access goes through the global file system
 * manager and the data environment's stream reader and writer factories, so both must be in place
 * before any serialization call.
 */
using GARDETOR.Common.Core.Cryptography;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Core.Resources;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace GARDETOR.Common.Core
{
    internal class EnvironmentMemento : IEnvironmentMemento, ISerializerFactory<IMemento>, ICultureSpecific

    {
        #region Fields

        private CultureInfo _cultureInfo;
        private IMementoHelper _mementoHelper;
        private IMementoManager _mementoManager;
        /// <summary>
        /// Keyed by DelegateOrder, so enumeration visits groups in the key type's default sort
        /// order; within a group, handlers run in the order they were added.
        /// </summary>
        private SortedDictionary<DelegateOrder, List<CreateMementoRequest>> _createMementoRequestHandlerDictionary = new SortedDictionary<DelegateOrder, List<CreateMementoRequest>>();
        private SortedDictionary<DelegateOrder, List<CreateOriginatorRequest>> _createOriginatorRequestHandlerDictionary = new SortedDictionary<DelegateOrder, List<CreateOriginatorRequest>>();
        #endregion

        #region Properties

        public event GetUpdatedTypeNameRequest OnGetUpdatedTypeNameRequest;

        /// <summary>
        /// Falls back to the global serialization culture whenever no culture has been assigned to
        /// this instance.
        /// </summary>
        public CultureInfo CultureInformation
        {
            get
            {
                if (_cultureInfo == null)
                {
                    return GARDETOR.Global.Core.CultureSerialization;
                }
                return _cultureInfo;
            }
        }

        #endregion

        #region Functions

        public IMementoMetaInformationLookUpTable CreateMementoMetaInformationLookUpTable(IPropertySet lookUpTableRepresentation)
        {
            return new MementoMetaInformationLookupTable(lookUpTableRepresentation);
        }

        /// <summary>
        /// Registering the same delegate twice under one order adds it twice, so it is then called
        /// twice per request.
        /// </summary>
        public void AddCreateMementoRequestHandler(CreateMementoRequest delegat, DelegateOrder order)
        {
            if (!_createMementoRequestHandlerDictionary.ContainsKey(order))
            {
                _createMementoRequestHandlerDictionary.Add(order, new List<CreateMementoRequest>());
            }
            _createMementoRequestHandlerDictionary[order].Add(delegat);
        }


        /// <summary>
        /// Every handler receives the same arguments object, and the search stops at the first
        /// handler that sets Result.
        /// </summary>
        public IMemento CreateMemento(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            CreateMementoRequestEventArgs e = new CreateMementoRequestEventArgs(propertySetRepresentation, metaInformationLookUpTable);
            List<Exception> exceptions = new List<Exception>();

            #region Call delegates

            foreach (DelegateOrder order in _createMementoRequestHandlerDictionary.Keys)
            {
                foreach (Delegate del in _createMementoRequestHandlerDictionary[order])
                {
                    try
                    {
                        // DynamicInvoke wraps an exception thrown inside the handler in a
                        // TargetInvocationException, so the collected list holds those wrappers.
                        del.DynamicInvoke(new object[] { e });
                    }
                    catch (Exception ex)
                    {
                        exceptions.Add(ex);
                    }

                    if (e.Result != null)
                    {
                        break;
                    }
                }
                // This second break leaves the outer loop, so groups with later orders are not
                // asked once a result exists.
                if (e.Result != null)
                {
                    break;
                }
            }

            #endregion

            // Any handler exception fails the whole call, even when a later handler supplied a
            // result. The collected exceptions travel in the Data dictionary under the
            // ExceptionList key. Example: handlers A (throws) and B (sets Result) in one group
            // still end in this exception.
            if (exceptions.Count > 0 || e.Result == null)
            {
                Exception resultEx = new Exception(System.String.Format(Exceptions.MementoNoMementoConstructedFromPropertySetRepresentationException, propertySetRepresentation.Name));

                if (exceptions.Count > 0)
                {
                    resultEx.Data.Add(ExceptionAuxiliaryDataKey.ExceptionList.ToString(), exceptions);
                }

                throw resultEx;
            }

            // The cast uses as, so a Result that is not an IMemento is returned as null rather
            // than failing.
            return e.Result as IMemento;
        }

        public void AddCreateOriginatorRequestHandler(CreateOriginatorRequest delegat, DelegateOrder order)
        {
            if (!_createOriginatorRequestHandlerDictionary.ContainsKey(order))
            {
                _createOriginatorRequestHandlerDictionary.Add(order, new List<CreateOriginatorRequest>());
            }
            _createOriginatorRequestHandlerDictionary[order].Add(delegat);
        }

        /// <summary>
        /// Dispatches like CreateMemento, but a handler exception goes to the global handler and
        /// the search continues with the next delegate instead of failing the call.
        /// </summary>
        public IMementoOriginator CreateOriginator(object memento)
        {
            // A null memento maps to a null originator without asking any handler.
            if (memento == null)
            {
                return null;
            }

            IMemento convMemento = memento as IMemento;
            if (convMemento == null)
            {
                throw new ArgumentException("CreateOriginator darf nur ein IMemento übergeben werden. Übergebener Typ: " + memento.GetType());
            }

            // The target originator type is read from the memento's own meta information.
            CreateOriginatorRequestEventArgs e = new CreateOriginatorRequestEventArgs(convMemento, convMemento.MetaInformation.Originator);

            #region Call Delegates

            foreach (DelegateOrder order in _createOriginatorRequestHandlerDictionary.Keys)
            {
                foreach (Delegate del in _createOriginatorRequestHandlerDictionary[order])
                {
                    try
                    {
                        del.DynamicInvoke(new object[] { e });
                    }
                    catch (Exception ex)
                    {
                        GARDETOR.Global.Core.BasicFrameDefault.EH.HandleException(ex);
                    }

                    if (e.Result != null)
                    {
                        break;
                    }
                }
                if (e.Result != null)
                {
                    break;
                }
            }

            #endregion

            // No handler produced an originator, so the call fails, naming the meta information ID
            // and both types.
            if (e.Result == null)
            {
                throw new NotImplementedException("Aus dem Memento hat niemand einen Originator bauen können. MetaInformationsID " + convMemento.MetaInformation.ID + ", Originator-Type " + convMemento.MetaInformation.Originator + ", Memento-Type " + convMemento.MetaInformation.Memento);
            }

            return e.Result;
        }


        /// <summary>
        /// Follows a chain of renames. Each time a handler's answer yields a non-empty short type
        /// name, the search restarts from the first handler with that name as the new input. The
        /// last name that no handler replaces is returned. Example: with mappings Old to Mid and
        /// Mid to New, input Old yields Mid, then New, and New is returned.
        /// </summary>
        public string GetUpdatedTypeRepresentationFull(string typeRepresentationFull)
        {
            // Null or empty input returns null without raising the event.
            if (System.String.IsNullOrEmpty(typeRepresentationFull))
            {
                return null;
            }

            GetUpdatedTypeNameRequestEventArgs e = new GetUpdatedTypeNameRequestEventArgs(typeRepresentationFull);
            // With no handler subscribed to OnGetUpdatedTypeNameRequest, the list stays empty.
            GetUpdatedTypeNameRequest handlers = OnGetUpdatedTypeNameRequest;
            // The invocation list is copied once, so handlers added or removed during the search
            // do not change which delegates are asked.
            List<Delegate> delegates = handlers == null ? new List<Delegate>() : new List<Delegate>(handlers.GetInvocationList());

            bool isEmpty = true;

            while (isEmpty)
            {
                // Cleared before each pass. Only a handler that supplies a new name sets it again
                // and starts another pass, so a pass where nobody answers ends the loop.
                isEmpty = false;

                foreach (Delegate del in delegates)
                {
                    try
                    {
                        del.DynamicInvoke(new object[] { e });
                    }
                    catch (Exception ex)
                    {
                        GARDETOR.Global.Core.BasicFrameDefault.EH.HandleException(ex);
                    }

                    if (!System.String.IsNullOrEmpty(e.UpdatedTypeRepresentation))
                    {
                        // Fresh arguments make the updated full name the input of the next pass
                        // and drop the previous answer and its cached short name.
                        e = new GetUpdatedTypeNameRequestEventArgs(e.UpdatedTypeRepresentationFull);
                        isEmpty = true;
                        break;
                    }
                }
            }

            return e.TypeRepresentationFull;
        }

        #region Full Memento Serialization

        /// <summary>
        /// Always returns an XML serializer; INI content goes through MementoFromIni and
        /// MementoToIni instead.
        /// </summary>
        public ISerializer<IMemento> CreateSerializer()
        {
            return _CreateSerializerXml(CultureInformation);
        }

        private ISerializer<IMemento> _CreateSerializerXml(CultureInfo cultureInformation)
        {
            return new Data.MementoSerializerXml(cultureInformation);
        }

        public IMemento MementoFromXml(IFilePath filePath, CultureInfo cultureInfo, Cryptography.CryptographyAlgorithm encryption)
        {
            IMemento memento = null;

            // The file is opened through the file system manager with the requested encryption and
            // UTF-8, and the stream is disposed once the memento is read.
            using (Stream stream = Global.Core.FileSystem.FileSystemManager.OpenFile(filePath, FileModeGI.Open, FileAccessGI.Read, FileShareGI.ReadWrite, encryption, "ENCRYPTION_PASSWORD_PLACEHOLDER", Encoding.UTF8))
            {
                ISerializationStreamReader reader = Global.Core.Data.SerializationStreamManipulatorFactory.CreateSerializationStreamReader(stream, Encoding.UTF8, cultureInfo, StreamManipulatorFormat.Xml);
                memento = _CreateSerializerXml(cultureInfo).Deserialize(reader);
            }
            return memento;
        }

        public IMemento MementoFromXmlCompressed(IFilePath filePath, CultureInfo cultureInfo, Cryptography.CryptographyAlgorithm encryption)
        {
            IMemento memento = null;

            // Same as MementoFromXml, except that the file is opened through OpenFileCompressed.
            using (Stream stream = Global.Core.FileSystem.FileSystemManager.OpenFileCompressed(filePath, FileModeGI.Open, FileAccessGI.Read, FileShareGI.ReadWrite, encryption, "ENCRYPTION_PASSWORD_PLACEHOLDER", Encoding.UTF8))
            {
                ISerializationStreamReader reader = Global.Core.Data.SerializationStreamManipulatorFactory.CreateSerializationStreamReader(stream, Encoding.UTF8, cultureInfo, StreamManipulatorFormat.Xml);
                memento = _CreateSerializerXml(cultureInfo).Deserialize(reader);
            }
            return memento;
        }

        public void MementoToXml(IFilePath filePath, CultureInfo cultureInfo, Cryptography.CryptographyAlgorithm encryption, IMemento mementoToSerialize)
        {
            // Writing to a fresh .tmp file beside the target, and moving it over the target only
            // at the end, leaves the existing file unchanged if serialization throws.
            IFilePath tmpPath = Global.Core.FileSystem.FileSystemManager.GetNonExistentFilePath(filePath.ParentDirectoryPath, ".tmp");
            using (Stream stream = Global.Core.FileSystem.FileSystemManager.OpenFile(tmpPath, FileModeGI.Create, FileAccessGI.ReadWrite, FileShareGI.ReadWrite, encryption, "ENCRYPTION_PASSWORD_PLACEHOLDER", Encoding.UTF8))
            {
                ISerializationStreamWriter writer = Global.Core.Data.SerializationStreamManipulatorFactory.CreateSerializationStreamWriter(stream, Encoding.UTF8, cultureInfo, StreamManipulatorFormat.Xml);
                _CreateSerializerXml(cultureInfo).Serialize(writer, mementoToSerialize);
            }
            // Runs after the using block, so the temporary stream is closed before the move.
            Global.Core.FileSystem.FileSystemManager.MoveFile(tmpPath, filePath, true);
        }

        public void MementoToXmlCompressed(IFilePath filePath, CultureInfo cultureInfo, Cryptography.CryptographyAlgorithm encryption, IMemento mementoToSerialize)
        {
            IFilePath tmpPath = Global.Core.FileSystem.FileSystemManager.GetNonExistentFilePath(filePath.ParentDirectoryPath, ".tmp");
            using (Stream stream = Global.Core.FileSystem.FileSystemManager.OpenFileCompressed(tmpPath, FileModeGI.Create, FileAccessGI.ReadWrite, FileShareGI.ReadWrite, encryption, "ENCRYPTION_PASSWORD_PLACEHOLDER", Encoding.UTF8))
            {
                ISerializationStreamWriter writer = Global.Core.Data.SerializationStreamManipulatorFactory.CreateSerializationStreamWriter(stream, Encoding.UTF8, cultureInfo, StreamManipulatorFormat.Xml);
                _CreateSerializerXml(cultureInfo).Serialize(writer, mementoToSerialize);
            }
            Global.Core.FileSystem.FileSystemManager.MoveFile(tmpPath, filePath, true);
        }

        /// <summary>
        /// Apply memento from ini file
        /// </summary>
        public void MementoFromIni(IFilePath filePath, CultureInfo cultureInfo, IMemento mementoToFill)
        {
            // INI files are read without the encryption settings used for XML, and the values are
            // written into the supplied memento instead of a new one.
            using (Stream stream = Global.Core.FileSystem.FileSystemManager.OpenFile(filePath, FileModeGI.Open, FileAccessGI.Read, FileShareGI.ReadWrite))
            {
                ISerializationStreamReader reader = Global.Core.Data.SerializationStreamManipulatorFactory.CreateSerializationStreamReaderText(stream, Encoding.UTF8, cultureInfo);
                new Data.MementoSerializerIni(cultureInfo).Deserialize(reader, mementoToFill);
            }
        }

        /// <summary>
        /// Writes memento to ini file
        /// </summary>
        public void MementoToIni(IFilePath filePath, CultureInfo cultureInfo, IMemento mementoToSerialize, string headerText)
        {
            // Same temporary-file-then-move sequence as MementoToXml, without encryption;
            // headerText is handed to the INI serializer.
            IFilePath tmpPath = Global.Core.FileSystem.FileSystemManager.GetNonExistentFilePath(filePath.ParentDirectoryPath, ".tmp");
            using (Stream stream = Global.Core.FileSystem.FileSystemManager.OpenFile(tmpPath, FileModeGI.Create, FileAccessGI.ReadWrite, FileShareGI.ReadWrite))
            {
                ISerializationStreamWriter writer = Global.Core.Data.SerializationStreamManipulatorFactory.CreateSerializationStreamWriterText(stream, Encoding.UTF8, cultureInfo);
                new Data.MementoSerializerIni(cultureInfo).Serialize(writer, mementoToSerialize, headerText);
            }
            Global.Core.FileSystem.FileSystemManager.MoveFile(tmpPath, filePath, true);
        }

        #endregion

        /// <summary>
        /// Created on first read and shared, so MementoManager and direct callers use one helper
        /// instance.
        /// </summary>
        public IMementoHelper MementoHelper
        {
            get
            {
                if (_mementoHelper == null)
                {
                    _mementoHelper = new MementoHelper();
                }
                return _mementoHelper;
            }
        }


        public IMementoManager MementoManager
        {
            get
            {
                if (_mementoManager == null)
                {
                    // The manager is built with the shared helper from MementoHelper, which is
                    // created first if needed.
                    _mementoManager = new MementoManager(MementoHelper);
                }
                return _mementoManager;
            }
        }

        #endregion
    }
}
