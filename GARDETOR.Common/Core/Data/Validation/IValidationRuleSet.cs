/*
 * Rule built from a non-generic list of rules, with a flag to stop at the first invalid result;
 * its Validate returns a rule-set result type.
 */
using System.Collections.Generic;
using System.Collections;
using System.Globalization;

namespace GARDETOR.Common.Core.Data.Validation {
    public interface IValidationRuleSet : IValidationRule {
		bool StopOnFirstInvalidity { get; }
		IList ValidationRules { get; }
		IValidationResultRuleSet Validate(object value, object validationData, CultureInfo cultureInfo);
	}
}
