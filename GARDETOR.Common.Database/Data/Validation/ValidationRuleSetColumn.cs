/*
 * Rule set for one column that puts the column's alias in front of every failure message.
 */
using System.Collections;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.Data.Validation
{
    public class ValidationRuleSetColumn
        : AValidationRuleSet
    {
        #region Felder

        private IColumnSchema _columnSchema;

        #endregion //Felder

        #region Konstruktoren

        public ValidationRuleSetColumn(IColumnSchema columnSchema, IEnumerable validationRules) : base(true, validationRules)
        {
            _columnSchema = columnSchema;
        }
        #endregion //Konstruktoren

        #region Methoden

        protected override IValidationResult GetInvalidResult(IValidationResult validationResult)
        {
            // Example: alias "Price" and message "Value too large" give "Price: Value too large".
            // The global validation factory builds the new result from the original result and
            // this message.
            string errorMessage = string.Format("{0}: {1}", _columnSchema.ColumnAlias, validationResult.ErrorMessage);

            return Global.Core.Data.ValidationFactory.CreateValidationResult(validationResult, errorMessage);
        }

        #endregion //Methoden
    }
}
