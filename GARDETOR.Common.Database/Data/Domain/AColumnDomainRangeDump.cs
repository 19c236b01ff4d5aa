/*
 * Memento types for range column domains. AColumnDomainRangeDump<T> carries the range state
 * through ValidationRuleValueRangeDump<T> and exposes IColumnDomainRange<T>. The internal
 * ColumnDomainRangeDump<T> is the concrete class that AColumnDomainRange<T>.CreateMemento returns.
 * In each class, one constructor takes the object to dump and the other takes a stored
 * property-set representation.
 */
using System;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Print;
using GARDETOR.Common.Core.Reflection;
using GARDETOR.Common.Database.Data;

namespace GARDETOR.Common.Database.Data.Domain
{
	/// <summary>
	/// Abstrakte Basisklasse für <see cref="IMemento"/>-implementierende Klassen, die von <see cref="IColumnDomainRange{T}"/> abgeleitete Objekte dumpen.
	/// </summary>
    public abstract class AColumnDomainRangeDump<T>
        : ValidationRuleValueRangeDump<T>,
        IColumnDomainRange<T>
        where T : IComparable
    {
        #region Konstruktoren

        protected AColumnDomainRangeDump(object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(toDump, metaInformationLookUpTable) { }

        protected AColumnDomainRangeDump(IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(mementoPropertySetRepresentation, metaInformationLookUpTable) { }

        #endregion //Konstruktoren

        #region Methoden

        #region IColumnDomain

        /// <summary>
        /// Rendering needs a working domain, so every call on a dump throws NotSupportedException.
        /// </summary>
        public string GetStringRepresentation(object valueObject, IPrintFormatInformation formatInfo)
        {
            throw new NotSupportedException();
        }

        #endregion //IColumnDomain

        #endregion //Methoden
    }

    /// <summary>
    /// Concrete only so that the abstract range dump can be instantiated. MementoFactoryDomain
    /// builds range mementos by reflection from the memento type named in the metadata, with T
    /// taken from that type's generic arguments.
    /// </summary>
    internal class ColumnDomainRangeDump<T>
        : AColumnDomainRangeDump<T>
        where T : IComparable
    {
        #region Konstruktoren

        public ColumnDomainRangeDump(object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(toDump, metaInformationLookUpTable) { }

        public ColumnDomainRangeDump(IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(mementoPropertySetRepresentation, metaInformationLookUpTable) { }

        #endregion //Konstruktoren
    }
}
