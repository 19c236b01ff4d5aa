/*
 * Abstract memento base for column domains. It carries a domain's state through
 * AValidationRuleDump and satisfies IColumnDomain, but it cannot render values.
 */
using System;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Print;

namespace GARDETOR.Common.Database.Data.Domain
{
	/// <summary>
	/// Abstrakte Basisklasse für <see cref="IMemento"/>-implementierende Klassen, die von <see cref="IColumnDomain"/> abgeleitete Objekte dumpen.
	/// </summary>
    public abstract class AColumnDomainDump
        : AValidationRuleDump,
        IColumnDomain
    {
        #region Konstruktoren

        protected AColumnDomainDump(object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable) { }

        protected AColumnDomainDump(IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(mementoPropertySetRepresentation, metaInformationLookUpTable) { }
        #endregion //Konstruktoren

        #region Methoden

        #region IColumnDomain

        /// <summary>
        /// A dump holds only stored state, not a working domain, so every call throws
        /// NotSupportedException whatever the value or format information.
        /// </summary>
        public string GetStringRepresentation(object valueObject, IPrintFormatInformation formatInfo)
        {
            throw new NotSupportedException();
        }

        #endregion //IColumnDomain

        #endregion //Methoden
    }
}
