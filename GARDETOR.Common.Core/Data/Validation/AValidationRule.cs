/*
 * Base for validation rules. Derived rules implement Validate and the memento pair, and build
 * their outcomes through the protected helpers, which tag each ValidationResult with this rule.
 */
using System;
using GARDETOR.Common.Core.Resources;
using System.Globalization;

namespace GARDETOR.Common.Core.Data.Validation
{
    public abstract class AValidationRule : IValidationRule, IMementoOriginator
    {
        #region Methods

        public abstract IValidationResult Validate(object value, object validationData, CultureInfo cultureInfo);

        #region implementation of IMementoOriginator

        public abstract IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable);

        public abstract void SetMemento(IMemento memento);

        #endregion implementation of IMementoOriginator

        protected IValidationResult GetValidResult()
        {
            // A valid result from this helper carries a null error message.
            return new ValidationResult(true, null, this);
        }

        protected IValidationResult GetInvalidResult(string errorMessage)
        {
            return new ValidationResult(false, errorMessage, this);
        }

        /// <summary>
        /// Returns true for null, or for a string that is empty (or only whitespace when
        /// treatWhitespaceAsEmpty is set). Any non-string object gives false. Example: "  " gives
        /// true only with the flag.
        /// </summary>
        protected bool IsValueNullOrStringAndEmpty(object value, bool treatWhitespaceAsEmpty)
        {
            if (value == null)
            {
                return true;
            }

            string valueAsString = value as string;

            if (valueAsString == null)
            {
                return false;
            }

            if (treatWhitespaceAsEmpty)
            {
                valueAsString = valueAsString.Trim();
            }

            return valueAsString.Equals(string.Empty);
        }

        #endregion Methods
    }
}
