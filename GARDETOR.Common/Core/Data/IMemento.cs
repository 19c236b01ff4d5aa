/*
 * Declares a memento. It holds a property-set snapshot with meta information and its lookup table,
 * per-property serialization levels and an overall level. It also offers equality with another
 * memento and hooks for resolving property name and type conflicts.
 */
using System.Collections.Generic;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Reflection;

namespace GARDETOR.Common.Core.Data
{
    public interface IMemento
    {
        IMementoMetaInformationLookUpTable MetaInformationLookUpTable { get; }
        IPropertySet PropertySetRepresentation { get; }
        bool EqualsMemento(IMemento other);
        IMementoMetaInformation MetaInformation { get; }
        IDictionary<string, MementoSerializationLevel> PropertySerializationDictionary { get; }
        MementoSerializationLevel MementoSerializationLevel { get; set; }
        object ResolvePropertyTypeConflict(IPropertyInfo propertyInfo, object value);
        IPropertyInfo ResolvePropertyNameConflict(string propertyName);
    }
}
