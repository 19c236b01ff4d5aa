/*
 * Supplies a single object value for validation.
 */
using System;

namespace GARDETOR.Common.Core.Data.Validation {
    public interface IValidationValueProvider {
		Object Value { get; }		
	}
}
