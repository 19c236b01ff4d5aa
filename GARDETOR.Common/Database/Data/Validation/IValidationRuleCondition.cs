/*
 * A validation rule expressed as a MetaQuery ICondition, so validation uses the same condition
 * model as queries.
 */
#region Using Directives

using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Database.MetaQuery;

#endregion Using Directives

namespace GARDETOR.Common.Database.Data.Validation
{
    public interface IValidationRuleCondition : IValidationRule
    {
        #region Properties

        ICondition Condition { get; }

        #endregion Properties
    }
}
