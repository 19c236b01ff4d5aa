/*
 * Memento types for value-list column domains. The abstract dump exposes DomainValues as a plain
 * settable list and inherits the refusal to render from AColumnDomainDump. The internal
 * ColumnDomainValueListDump is the class that AColumnDomainValueList.CreateMemento returns and
 * that MementoFactoryDomain builds from a stored property set.
 */
using System;
using System.Collections;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Print;
using GARDETOR.Common.Core.Reflection;
using GARDETOR.Common.Database.Data.Validation;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.Data.Domain
{
	/// <summary>
	/// Abstrakte Basisklasse für alle <see cref="IMemento"/>-implementierenden Klassen, die von <see cref="IColumnDomainValueList"/> abgeleitete Objekte dumpen.
	/// </summary>
    public abstract class AColumnDomainValueListDump
        : AColumnDomainDump,
        IColumnDomainValueList
    {
        #region Konstruktoren

        protected AColumnDomainValueListDump(object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(toDump, metaInformationLookUpTable) { }

        protected AColumnDomainValueListDump(IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(mementoPropertySetRepresentation, metaInformationLookUpTable) { }

        #endregion //Konstruktoren

        #region Methoden

        #region IColumnDomainValueList

        /// <summary>
        /// Unlike the originator's property, this one is not copied on read. It returns the list
        /// that was set.
        /// </summary>
        public IList DomainValues { get; set; }

        /// <summary>
        /// This one-argument overload is separate from the two-argument GetStringRepresentation
        /// inherited from AColumnDomainDump. Both throw NotSupportedException.
        /// </summary>
        public string GetStringRepresentation(object valueObject)
        {
            throw new NotSupportedException();
        }
        #endregion //IColumnDomainValueList

        #endregion //Methoden
    }

    internal class ColumnDomainValueListDump
        : AColumnDomainValueListDump
    {
        #region Konstruktoren

        public ColumnDomainValueListDump(object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(toDump, metaInformationLookUpTable) { }

        public ColumnDomainValueListDump(IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(mementoPropertySetRepresentation, metaInformationLookUpTable) { }

        #endregion //Konstruktoren
    }
}
