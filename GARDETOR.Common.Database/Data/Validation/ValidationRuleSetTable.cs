/*
 * Rule set for a whole table whose failures come back as ValidationResultTable objects carrying
 * the original message.
 */
using System.Collections;
using System.Collections.Generic;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.Data.Validation
{
    public class ValidationRuleSetTable
        : AValidationRuleSet
    {
        #region Felder

        private ITableSchema _tableSchema;

        #endregion //Felder

        #region Konstruktoren

        public ValidationRuleSetTable(ITableSchema tableSchema, IEnumerable validationRules) : base(false, validationRules)
        {
            _tableSchema = tableSchema;
        }

        #endregion //Konstruktoren

        #region Methoden

        protected override IValidationResult GetInvalidResult(IValidationResult validationResult)
        {
            // Same pass-through as in the row set. A result that is not an IValidationResultTable
            // reaches ValidationResultTable as null.
            string errorMessage = string.Format("{0}", validationResult.ErrorMessage);

            return new ValidationResultTable(validationResult as IValidationResultTable, errorMessage);
        }

        #endregion //Methoden
    }
}
