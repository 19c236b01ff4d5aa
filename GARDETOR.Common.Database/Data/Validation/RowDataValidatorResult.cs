using System.Collections;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.Data.Validation
{
    /// <summary>
    /// Contains the result of a validation process on an entire row.
    /// </summary>
    internal class RowDataValidatorResult : IRowDataValidatorResult
    {
        #region Construction

        /// <summary>
        /// Constructs a new instance of the class RowDataValidatorResult.
        /// </summary>
        /// <param name="validatedRow">The data row that is validated.</param>
        /// <param name="isValid">Is the data row valid.</param>
        /// <param name="columnsValidationResultDictionary">A dictionary of the validation results for each column, indexable by column identifier.</param>
        /// <param name="validationResultRow">The result of the validation on the row level.</param>
        /// <param name="validationResultTable">The result of the validation on the table level.</param>
        /// <param name="validationResultAdditional">The result of the validation on the additional level.</param>
        public RowDataValidatorResult(IDataRow validatedRow, bool isValid, Dictionary<IColumnIdentifier,IValidationResultRuleSet> columnsValidationResultDictionary, IValidationResultRuleSet validationResultRow, IValidationResultRuleSet validationResultTable, IValidationResultRuleSet validationResultAdditional)
        {
            this.ValidatedRow                        = validatedRow;
            this.IsValid                             = isValid;
            // The dictionary is stored as passed, not copied, so later changes by the caller show
            // through the indexer and the enumerator.
            this._columnsValidationResultDictionary  = columnsValidationResultDictionary;
            this.ValidationResultRuleSetRow          = validationResultRow;
            this.ValidationResultRuleSetTable        = validationResultTable;
            this.ValidationResultRuleSetAdditional   = validationResultAdditional;
        }
        #endregion //Construction

        #region Properties

        /// <summary>
        /// Gets the validation result of the specified column.
        /// </summary>
        /// <param name="column">The column schema of the column to retrieve its validation result.</param>
        /// <returns>Returns the specified columns validation result.</returns>
        public IValidationResult this[IColumnIdentifier column]
        {
            // Looking up a column that has no entry throws, and system columns never get an entry.
            get { return _columnsValidationResultDictionary[column]; }
        }

        /// <summary>
        /// Gets whether or not this validation result is valid.
        /// </summary>
        public bool IsValid { get; }

        /// <summary>
        /// Gets the data row that this validation result corresponds to.
        /// </summary>
        public IDataRow ValidatedRow { get; }
        #endregion //Properties

        #region IEnumerable<IValidationResultRuleSet>

        /// <summary>
        /// Gets the enumerator of the column validation results.
        /// </summary>
        /// <returns>Returns the enumerator of the column validation results.</returns>
        public IEnumerator<IValidationResultRuleSet> GetEnumerator()
        {
            // Enumeration yields only the per-column results; the row, table and additional
            // results are reached through their own properties.
            return _columnsValidationResultDictionary.Values.GetEnumerator();
        }
        #endregion //IEnumerable<IValidationResultRuleSet>

        #region IEnumerable

        /// <summary>
        /// Gets the enumerator for the enumerator.
        /// </summary>
        /// <returns>Returns the enumerator.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _columnsValidationResultDictionary.Values.GetEnumerator();
        }
        #endregion //IEnumerable

        /// <summary>
        /// Gets the validation result of the row rule.
        /// </summary>
        public IValidationResultRuleSet ValidationResultRuleSetRow  { get; }

        /// <summary>
        /// Gets the validation result of the table rule.
        /// </summary>
        public IValidationResultRuleSet ValidationResultRuleSetTable { get; }

        /// <summary>
        /// Gets the validation result of the additional rule.
        /// </summary>
        public IValidationResultRuleSet ValidationResultRuleSetAdditional { get; }
        
        #region Data members 

        private Dictionary<IColumnIdentifier, IValidationResultRuleSet> _columnsValidationResultDictionary;
        #endregion // Data members
    }
}
