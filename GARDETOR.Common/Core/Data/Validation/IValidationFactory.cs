/*
 * Creates validation results: a copy of one with a new error message, or a valid result for a
 * rule.
 */
namespace GARDETOR.Common.Core.Data.Validation {
	public interface IValidationFactory {
		IValidationResult CreateValidationResult(IValidationResult toCopy, string newErrorMessage);
		IValidationResult CreateValidationResultValid(IValidationRule validationRule);
	}
}
