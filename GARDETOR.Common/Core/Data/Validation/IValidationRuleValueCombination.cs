/*
 * Rule with a list of valid values, a separator string and a flag for whether order is checked.
 */
using System.Collections.Generic;
using System.Collections;

namespace GARDETOR.Common.Core.Data.Validation {
	public interface IValidationRuleValueCombination : IValidationRule {
		IList ValidValues { get; }
		string Separator { get; }
		bool CheckOrder { get; }
	}
}
