/*
 * A rule checks a value against extra validation data in a given culture and returns a result.
 */
using System.Globalization;

namespace GARDETOR.Common.Core.Data.Validation {
	public interface IValidationRule {
    	IValidationResult Validate(object value, object validationData, CultureInfo cultureInfo);
	}
}
