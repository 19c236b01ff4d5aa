/*
 * Memento for ColumnDomainValueCombination. It stores DomainValues and Separator as settable
 * properties, and MementoFactoryDomain rebuilds a new ColumnDomainValueCombination from exactly
 * these two values.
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
	/// Ein <see cref="IMemento"/>, das <see cref="IColumnDomainValueCombination"/> dumpt.
	/// </summary>
    public class ColumnDomainValueCombinationDump
        : AColumnDomainDump,
		IColumnDomainValueCombination
    {
        #region Konstruktoren

        public ColumnDomainValueCombinationDump(object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(toDump, metaInformationLookUpTable) { }

        public ColumnDomainValueCombinationDump(IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(mementoPropertySetRepresentation, metaInformationLookUpTable) { }

        #endregion //Konstruktoren

        #region Eigenschaften

        public IList DomainValues { get; set; }

        public string Separator { get; set; }

        #endregion //Eigenschaften

        #region Methoden

        /// <summary>
        /// Splitting needs a working domain, so every call on the dump throws
        /// NotSupportedException, as does the inherited GetStringRepresentation.
        /// </summary>
        public IList GetDomainValueList(string valueCombination)
        {
            throw new NotSupportedException();
        }

        #endregion //Methoden
    }
}
