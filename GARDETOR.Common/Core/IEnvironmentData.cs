/*
 * Environment section for data services. It exposes a shared auxiliary property set and the
 * comparer, property-set, serialization-stream and validation factories. INI and XML factories are
 * looked up per culture through culture-specific providers.
 */
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Ini;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Data.Xml;

namespace GARDETOR.Common.Core
{
    public interface IEnvironmentData
    {
        IPropertySet CommonAuxiliaryDataStorage { get; }
        IComparerFactory ComparerFactory { get; }
        ICultureSpecificProvider<IIniFactory> IniFactoryProvider { get; }
        IPropertySetFactory PropertySetFactory { get; }
        ISerializationStreamManipulatorFactory SerializationStreamManipulatorFactory { get; }
        IValidationFactory ValidationFactory { get; }
        ICultureSpecificProvider<IXmlFactory> XmlFactoryProvider { get; }
    }
}
