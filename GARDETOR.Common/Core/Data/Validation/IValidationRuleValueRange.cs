/*
 * Range rule with minimum, maximum and a null flag; the generic form retypes both bounds as a
 * comparable T.
 */
using System;

namespace GARDETOR.Common.Core.Data.Validation {
	public interface IValidationRuleValueRange : IValidationRule {
		object MaxValue { get; }
		object MinValue { get; }
    	bool AllowNull { get; }    
	}

	public interface IValidationRuleValueRange<T> : IValidationRuleValueRange where T : IComparable {
		new T MaxValue { get; }
		new T MinValue { get; }
	}
}
