/*
 * Builds a rule set for positive numbers: a mandatory check, a type check against numericType,
 * then a positivity check.
 */
using System;
namespace GARDETOR.Common.Core.Data.Validation
{
    public static class PredefinedRuleSets
    {
        public static ValidationRuleSet NumericPositive(Type numericType)
        {
            return new ValidationRuleSet(true,
                                         new ValidationRuleMandatory(true),
                                         new ValidationRuleType(numericType),
                                         new ValidationRuleNumericPositive());
        }
    }
}
