/*
 * Neither constructor sets any property itself; both only hand their arguments to AMemento, one
 * built from a live template and the other from a stored property set. Name, Description and
 * TableSchema are plain settable properties that keep whatever is assigned to them. Any member
 * that would need the template's preset values, domains or schema rules throws.
 */
using System;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Database.Data.Domain;
using GARDETOR.Common.Database.MetaQuery;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database
{
    /// <summary>
    /// Read-only snapshot of a template: name, description and schema only; all value, domain and
    /// rule lookups throw NotSupportedException.
    /// </summary>
    public abstract class ADataRowTemplateDump : AMemento, IDataRowTemplate
    {
        /// <summary>
        /// Builds the snapshot from a live template; nothing beyond the base call runs here.
        /// </summary>
        protected ADataRowTemplateDump(IDataRowTemplate toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        { }

        /// <summary>
        /// Restores a snapshot from its stored property form.
        /// </summary>
        protected ADataRowTemplateDump(IPropertySet propertySetRepresentation,
            IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(propertySetRepresentation, metaInformationLookUpTable)
        { }

        #region properties
        #region IDataRowTemplate properties
        public string Description { get; set; }
        public string Name { get; set; }
        public ITableSchema TableSchema { get; set; }
        #endregion
        #endregion

        #region methods
        #region IDataRowTemplate methods
        /// <summary>
        /// A row whose Template is one of these snapshots fails in ADataRow.GetDisplayValue,
        /// because that method calls GetDomain.
        /// </summary>
        public IColumnDomain GetDomain(IColumnIdentifier columnIdentifier)
            => throw new NotSupportedException();

        public System.Collections.IList GetColumnConstraints(IColumnIdentifier columnIdentifier)
            => throw new NotSupportedException();

        public object GetDefaultValue(IColumnIdentifier columnIdentifier)
            => throw new NotSupportedException();

        public IValidationRuleSet GetValidationRuleSetColumn(IColumnIdentifier columnIdentifier)
            => throw new NotSupportedException();

        public IValidationRuleSet GetValidationRuleSetRow() => throw new NotSupportedException();

        public IValidationRuleSet GetValidationRuleSetTable() => throw new NotSupportedException();

        /// <summary>
        /// Throws instead of returning false. Unlike with the live template, it cannot be used to
        /// test whether a column has a preset value.
        /// </summary>
        public bool GetValue(IColumnIdentifier columnIdentifier, out object value) => throw new NotSupportedException();
        #endregion
        #endregion
    }
}
