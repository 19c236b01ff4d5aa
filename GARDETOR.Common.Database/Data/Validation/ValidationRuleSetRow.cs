/*
 * Rule set for a table row whose failures come back as ValidationResultRow objects carrying the
 * original message.
 */
using System.Collections;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.Data.Validation
{
    public class ValidationRuleSetRow
        : AValidationRuleSet
    {
        #region Felder

        private ITableSchema _tableSchema;
        /// <summary>
        /// Set on every Validate call to the row being checked, or to null when the value is not an
        /// IDataRow.
        /// </summary>
        private IDataRow _validatedRow;

        #endregion //Felder

        #region Konstruktoren

        public ValidationRuleSetRow(ITableSchema tableSchema, IEnumerable validationRules) : base(false, validationRules)
        {
            _tableSchema = tableSchema;
        }

        #endregion //Konstruktoren

        #region Methoden

        protected override IValidationResult GetInvalidResult(IValidationResult validationResult)
        {
            // Formatting with "{0}" passes the message through unchanged. The as-cast passes a
            // result that is not an IValidationResultRow to ValidationResultRow as null.
            string errorMessage = string.Format("{0}", validationResult.ErrorMessage);

            return new ValidationResultRow(validationResult as IValidationResultRow, errorMessage);
        }

        public override IValidationResultRuleSet Validate(object value, object validationData, System.Globalization.CultureInfo cultureInfo)
        {
            // The row is stored before base.Validate runs the rules, and it stays stored after the
            // call returns.
            _validatedRow = value as IDataRow;

            return base.Validate(value, validationData, cultureInfo);
        }
        #endregion //Methoden
    }
}
