/*
 * Creates validation results, either by copying an existing result's validity and rule under a new
 * error message, or as a valid result for a given rule.
 */
namespace GARDETOR.Common.Core.Data.Validation
{
    internal class ValidationFactory : IValidationFactory
    {
        public IValidationResult CreateValidationResult(IValidationResult toCopy,
                                                        string newErrorMessage)
        {
            return new ValidationResult(toCopy.IsValid,
                                        newErrorMessage,
                                        toCopy.ValidationRule);
        }

        public IValidationResult CreateValidationResultValid(IValidationRule validationRule)
        {
            // Unlike AValidationRule.GetValidResult, the message here is an empty string, not
            // null.
            return new ValidationResult(true, "", validationRule);
        }
    }
}
