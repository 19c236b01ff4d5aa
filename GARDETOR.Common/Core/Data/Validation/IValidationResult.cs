/*
 * Outcome of one validation: validity flag, error message and the rule that produced it.
 */
namespace GARDETOR.Common.Core.Data.Validation {
	public interface IValidationResult {
		string ErrorMessage { get; }
		bool IsValid { get; }
		IValidationRule ValidationRule { get; }
	}
}
