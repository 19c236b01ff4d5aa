using System.Collections.Generic;

using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.Data.Validation
{
    /// <summary>
    /// Represents the result of a valdiation.
    /// </summary>
    public class ValidationResultRow : AValidationResult, IValidationResultRow
    {
        #region Construction

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="toCopy">The instance to copy.</param>
        /// <param name="newErrorMessage">The new error message.</param>
        public ValidationResultRow(IValidationResultRow toCopy, string newErrorMessage) : this(toCopy.IsValid, newErrorMessage, toCopy.ValidationRule, toCopy.ConflictedColumns)
        {
        }

        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        /// <param name="isValid">Is the validation a valid one.</param>
        /// <param name="errorMessage">The error message if the validation is not valid.</param>
        /// <param name="validationRule">The validation rule used during the validation.</param>
        /// <param name="conflictedColumns">The column that made this rule fail.</param>
        public ValidationResultRow(bool isValid, string errorMessage, IValidationRule validationRule, IList<IColumnIdentifier> conflictedColumns) : base(isValid, errorMessage, validationRule)
        {
            // Ensure a valid value
            if (conflictedColumns == null)
                conflictedColumns = new List<IColumnIdentifier>();

            // ConflictedColumns is never null, because a null argument is replaced by an empty
            // list.
            this.ConflictedColumns = conflictedColumns;

            // Column names are joined with ", ". Columns a and b give "a, b". With no columns the
            // names stay null, not empty.
            foreach (IColumnIdentifier conflictedColumn in ConflictedColumns)
            {
                if (string.IsNullOrEmpty(ConflictedColumnNames))
                    ConflictedColumnNames = conflictedColumn.ColumnName;
                else
                    ConflictedColumnNames = ConflictedColumnNames + ", " + conflictedColumn.ColumnName;
            }
        }
        #endregion //Construction

        #region Properties

        /// <summary>
        /// Gets the ordinals of the columns that are not valid for a given validation rule, but can be used with a converter.
        /// </summary>
        public IList<IColumnIdentifier> ConflictedColumns { get; }

        /// <summary>
        /// Gets the comma-separated list of column names of the conflicting columns.
        /// </summary>
        public string ConflictedColumnNames { get; }
        #endregion //Properties
    }
}
