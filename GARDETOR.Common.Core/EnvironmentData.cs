/*
 * Lazily built container of data-layer services: each factory and provider property constructs its
 * object on first read and returns the same instance afterwards. CommonAuxiliaryDataStorage is a
 * property set backed by an AES-encrypted XML file in the application data directory. On first
 * read it is filled from that file when the file exists, and from then on every Changed
 * notification writes the whole set back. Both reading and writing go through
 * GARDETOR.Global.Core.Memento, so that environment must be set before the storage is first used.
 */
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Ini;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Data.Xml;
using GARDETOR.Common.Core.FileSystem;

namespace GARDETOR.Common.Core
{
    internal class EnvironmentData : IEnvironmentData
    {
        #region Fields

        private IPropertySet _commonAuxiliaryDataStorage;
        private IFilePath _commonAuxiliaryDataStorageFilePath;
        private IComparerFactory _comparerFactory;
        private ICultureSpecificProvider<IIniFactory> _iniFactoryProvider;
        private IPropertySetFactory _propertySetFactory;
        private ISerializationStreamManipulatorFactory _serializationStreamManipulatorFactory;
        private IValidationFactory _validationFactory;
        private ICultureSpecificProvider<IXmlFactory> _xmlFactoryProvider;

        #endregion

        #region Non-Public Properties
        
        /// <summary>
        /// Resolved once to CommonAuxiliaryData.cfg inside the application data directory; the load
        /// and the save both use this same file.
        /// </summary>
        private IFilePath CommonAuxiliaryDataStorageFilePath
        {
            get
            {
                if (_commonAuxiliaryDataStorageFilePath == null)
                {
                    _commonAuxiliaryDataStorageFilePath = GARDETOR.Global.Core.FileSystem.PathFactory.CreateDirectoryPath(SpecialDirectoryPath.ApplicationApplicationDataDirectoryPath).AppendFilePath("CommonAuxiliaryData.cfg");
                }
                return _commonAuxiliaryDataStorageFilePath;
            }
        }

        #endregion

        #region Properties

        public IPropertySet CommonAuxiliaryDataStorage
        {
            get
            {
                if (_commonAuxiliaryDataStorage == null)
                {
                    _commonAuxiliaryDataStorage = GARDETOR.Global.Core.Data.PropertySetFactory.CreatePropertySet("CommonAuxiliaryDataStorage");
                    // With no file yet the set starts empty, and the first change writes the file.
                    if (CommonAuxiliaryDataStorageFilePath.IsExisting)
                    {
                        IMemento memento = null;
                        try
                        {
                            memento = GARDETOR.Global.Core.Memento.MementoFromXml(CommonAuxiliaryDataStorageFilePath, GARDETOR.Global.Core.CultureSerialization, Cryptography.CryptographyAlgorithm.AES);
                        }
                        catch (System.Exception ex)
                        {
                            // A failed load is reported and the empty set is returned before the
                            // Changed subscription below. Because the field is already assigned,
                            // later reads return this same instance without ever reaching that
                            // subscription.
                            GARDETOR.Global.Core.BasicFrameDefault.EH.HandleException(new System.Exception(System.String.Format("Error loading CommonAuxiliaryDataStorage", System.Environment.NewLine, ex.Message), ex));
                            return _commonAuxiliaryDataStorage;
                        }
                        (_commonAuxiliaryDataStorage as IMementoOriginator).SetMemento(memento);
                    }
                    // Subscribing only after SetMemento keeps any changes raised while the saved
                    // values are applied from reaching the save handler.
                    _commonAuxiliaryDataStorage.Changed += new IObservableClassChanged(_commonAuxiliaryDataStorage_Changed);
                }
                return _commonAuxiliaryDataStorage;
            }
        }

        /// <summary>
        /// Ignores its arguments and serializes the full current content on every change, replacing
        /// the file through MementoToXml. Write errors are only logged, so the change that
        /// triggered them still stands in memory.
        /// </summary>
        private void _commonAuxiliaryDataStorage_Changed(IObservableClass sender, bool childHasChanged, IObservableClass changedChild)
        {
            try
            {
                GARDETOR.Global.Core.Memento.MementoToXml(CommonAuxiliaryDataStorageFilePath, GARDETOR.Global.Core.CultureSerialization, Cryptography.CryptographyAlgorithm.AES, (CommonAuxiliaryDataStorage as IMementoOriginator).CreateMemento(null));
            }
            catch (System.Exception ex)
            {
                GARDETOR.Global.Core.BasicFrameDefault.EH.LogException(ex);
            }
        }

        /// <summary>
        /// The factory properties below share one pattern: the concrete object is created on first
        /// read and the same instance is returned afterwards, so callers may keep references to it.
        /// </summary>
        public IComparerFactory ComparerFactory
        {
            get
            {
                if (_comparerFactory == null)
                {
                    _comparerFactory = new ComparerFactory();
                }
                return _comparerFactory;
            }
        }

        public ICultureSpecificProvider<IIniFactory> IniFactoryProvider
        {
            get
            {
                if (_iniFactoryProvider == null)
                {
                    _iniFactoryProvider = new IniFactoryProvider();
                }
                return _iniFactoryProvider;
            }
        }

        public IPropertySetFactory PropertySetFactory
        {
            get
            {
                if (_propertySetFactory == null)
                {
                    _propertySetFactory = new PropertySetFactory();
                }
                return _propertySetFactory;
            }
        }

        public ISerializationStreamManipulatorFactory SerializationStreamManipulatorFactory
        {
            get
            {
                if (_serializationStreamManipulatorFactory == null)
                {
                    _serializationStreamManipulatorFactory = new SerializationStreamManipulatorFactory();
                }
                return _serializationStreamManipulatorFactory;
            }
        }

        public IValidationFactory ValidationFactory
        {
            get
            {
                if (_validationFactory == null)
                {
                    _validationFactory = new ValidationFactory();
                }
                return _validationFactory;
            }
        }

        public ICultureSpecificProvider<IXmlFactory> XmlFactoryProvider
        {
            get
            {
                if (_xmlFactoryProvider == null)
                {
                    _xmlFactoryProvider = new XmlFactoryProvider();
                }
                return _xmlFactoryProvider;
            }
        }

        #endregion
    }
}
