/*
 * Result of validating one row, enumerable over its rule-set results. The row, table and
 * additional results are also exposed separately, matching the row and table rule sets of
 * IDataRowTemplate and the additional rules of IRowDataValidator.
 */
#region Using Directives

using GARDETOR.Common.Core.Data.Validation;
using System.Collections.Generic;

#endregion Using Directives

namespace GARDETOR.Common.Database.Data.Validation
{
    public interface IRowDataValidatorResult : IEnumerable<IValidationResultRuleSet>
    {
        #region Properties

        bool IsValid { get; }

        IDataRow ValidatedRow { get; }

        IValidationResultRuleSet ValidationResultRuleSetRow { get; }
        IValidationResultRuleSet ValidationResultRuleSetTable { get; }
        IValidationResultRuleSet ValidationResultRuleSetAdditional { get; }

        #endregion Properties
    }
}
