/*
 * A named template tied to a table schema. For each column it supplies a default value, a domain,
 * constraints and a validation rule set, and it adds rule sets for the whole row and table.
 * IDataRowTemplateEdit adds replacing one column's default value and domain in a single call.
 */
#region Using Directives

using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Database.Data.Domain;
using GARDETOR.Common.Database.Schema;

#endregion Using Directives

namespace GARDETOR.Common.Database
{

    public interface IDataRowTemplate
    {
        string Description { get; }
        string Name { get; }

        ITableSchema TableSchema { get; }

        object GetDefaultValue(IColumnIdentifier columnIdentifier);
        /// <summary>
        /// Follows the try pattern: a bool result, with the value returned in an out parameter.
        /// </summary>
        bool GetValue(IColumnIdentifier columnIdentifier, out object value);

        IColumnDomain GetDomain(IColumnIdentifier columnIdentifier);
        /// <summary>
        /// The column constraints (IColumnConstraint) that a value of the column must meet.
        /// </summary>
        System.Collections.IList GetColumnConstraints(IColumnIdentifier columnIdentifier);
        IValidationRuleSet GetValidationRuleSetColumn(IColumnIdentifier columnIdentifier);
        IValidationRuleSet GetValidationRuleSetRow();
        IValidationRuleSet GetValidationRuleSetTable();
    }

    public interface IDataRowTemplateEdit: IDataRowTemplate
    {
        #region Methods

        void ReplaceTemplateValue(IColumnIdentifier columnIdentifier, object columnDefaultValue, IColumnDomain columnDomain);

        #endregion Methods
    }
}
