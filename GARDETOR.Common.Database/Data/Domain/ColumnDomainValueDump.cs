/*
 * Memento for a single named domain value, stored through APropertyDump. MementoFactoryDomain
 * creates it from a property set and rebuilds a ColumnDomainValue from its Name and converted
 * Value.
 */
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Reflection;

namespace GARDETOR.Common.Database.Data.Domain
{
	/// <summary>
	/// Ein <see cref="IMemento"/>, das <see cref="IColumnDomainValue"/> dumpt.
	/// </summary>
    public class ColumnDomainValueDump
        : APropertyDump,
        IColumnDomainValue
    {
        #region Konstruktoren

        public ColumnDomainValueDump(IProperty toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(toDump, metaInformationLookUpTable) { }

        public ColumnDomainValueDump(IPropertySet propertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(propertySetRepresentation, metaInformationLookUpTable) { }

        #endregion //Konstruktoren
    }
}
