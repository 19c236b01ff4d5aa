/*
 * Validates one data row at four levels. First each non-system column is checked against its
 * template rule set, then the row rule set runs. Next the table rule set runs with the owning
 * table as validation data, and last the additional rules held by the validator. Every level runs
 * even after one fails. The row counts as valid only when all levels are valid, and every result
 * goes into one RowDataValidatorResult.
 */
using System.Collections;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.Data.Validation
{
    /// <summary>
    /// Implementation of the IRowDataValidator.
    /// </summary>
    public class RowDataValidator : IRowDataValidator
    {
        #region Properties

        /// <summary>
        /// Gets the list of validation rules used on the additional level.
        /// </summary>
        public IList ValidationRulesAdditional { get; } = new List<IValidationRule>();
        #endregion //Properties

        #region Methods

        /// <summary>
        /// Validates the specified rows value in regards to its validation rule.
        /// </summary>
        /// <param name="row">The row to validate.</param>
        /// <param name="validationCultureInfo">The culture info to use for the validation.</param>
        /// <returns>Returns the validation result of the validation.</returns>
        public IRowDataValidatorResult Validate(IDataRow row, System.Globalization.CultureInfo validationCultureInfo)
        {
            Dictionary<IColumnIdentifier, IValidationResultRuleSet> validationResultsColumnDictionary = new Dictionary<IColumnIdentifier, IValidationResultRuleSet>();

            // A null row is reported as valid, with no column results and three valid rule-set
            // results, not as an error.
            if (row == null)
                return new RowDataValidatorResult(
                    row, true, validationResultsColumnDictionary, new ValidationResultRuleSet(true, null, null), new ValidationResultRuleSet(true, null, null), new ValidationResultRuleSet(true, null, null));

            bool rowIsValid = true;
            foreach (IColumnSchema columnSchema in row.ColumnSchemas)
            {
                if (columnSchema.IsSystemColumn) continue;

                IValidationResultRuleSet columnValidationResult = row.Template.GetValidationRuleSetColumn(columnSchema.ColumnIdentifier).Validate(row[columnSchema.ColumnIdentifier], null, validationCultureInfo);
                // Column identifiers key the dictionary; Dictionary.Add throws if the schema lists
                // the same identifier twice.
                validationResultsColumnDictionary.Add(columnSchema.ColumnIdentifier, columnValidationResult);
                // A failure only clears the flag; the loop keeps going so every column gets a
                // result.
                if (!columnValidationResult.IsValid) rowIsValid = false;
            }

            IValidationResultRuleSet rowValidationResult = row.Template.GetValidationRuleSetRow().Validate(row, null, validationCultureInfo);
            if (!rowValidationResult.IsValid) rowIsValid = false;

            // The table level receives row.Table as validation data, the table holding the rows to
            // check against.
            IValidationResultRuleSet tableValidationResult = row.Template.GetValidationRuleSetTable().Validate(row, row.Table, validationCultureInfo);
            if (!tableValidationResult.IsValid) rowIsValid = false;

            // The additional rules are wrapped in a new rule set on each call, so changes to
            // ValidationRulesAdditional apply from the next validation on.
            IValidationResultRuleSet additionalValidationResult = new ValidationRuleSet(false, ValidationRulesAdditional).Validate(row, null, validationCultureInfo);
            if (!additionalValidationResult.IsValid) rowIsValid = false;

            return new RowDataValidatorResult(row, rowIsValid, validationResultsColumnDictionary, rowValidationResult, tableValidationResult, additionalValidationResult);
        }
        #endregion //Methods
    }
}
