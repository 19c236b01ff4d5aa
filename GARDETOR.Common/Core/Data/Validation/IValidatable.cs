/*
 * Object that validates itself, with or without a given culture.
 */
using System.Globalization;

namespace GARDETOR.Common.Core.Data.Validation {
    public interface IValidatable {
        IValidationResult Validate();
        IValidationResult Validate(CultureInfo cultureInfo);
    }
}
