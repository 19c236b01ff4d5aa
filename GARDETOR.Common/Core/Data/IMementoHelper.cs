/*
 * Supplies the fixed property and property-set names that a memento's property-set representation
 * uses for meta information, lookup tables, reusable sub-element mementos, dumped property names
 * and type entries. It also provides factories for property sets and properties.
 */
using GARDETOR.Common.Core.Data;

namespace GARDETOR.Common.Core.Data
{
    public interface IMementoHelper
    {
        string PropertyNameMetaInformationID { get; }
        string PropertySetNameMetaInformationLookUpTable { get; }
        string PropertySetNameReusableMementosForSubElements { get; }
        string PropertySetNameDumpedPropertyNameList { get; }
        string PropertyNameOriginatorType { get; }
        string PropertyNameMementoType { get; }
        string StringRepresentationTypeCanceled { get; }
        IPropertySet CreatePropertySet(string name);
        IProperty CreateProperty(string name, object value);
    }
}
