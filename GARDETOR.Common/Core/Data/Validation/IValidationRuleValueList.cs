/*
 * Rule holding a non-generic list of valid values.
 */
using System.Collections;

namespace GARDETOR.Common.Core.Data.Validation {
	public interface IValidationRuleValueList : IValidationRule {
		IList ValidValues { get; }
	}
}
