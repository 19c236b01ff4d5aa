using System;
using System.Globalization;

using GARDETOR.Common.Core.Resources;

namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// Validation rule for checking whether a string has exact length.
    /// </summary>
    public class ValidationRuleStringExactLength : AValidationRule
    {
        /// <summary>
        /// Gets the exact length used for validation.
        /// </summary>
        [IncludeInMemento]
        public int ExactLength { get; }

        /// <summary>
        /// Gets a flag whether white spaces around the string should be trimmed.
        /// </summary>
        [IncludeInMemento]
        public bool TrimWhiteSpace { get; }

        /// <summary>
        /// Initializes a new instance of the <code>ValidationRuleStringExactLength</code> class.
        /// </summary>
        /// <param name="exactLength">The exact length.</param>
        /// <param name="trimWhiteSpace">Whether white spaces should be trimmed before checking.</param>
        public ValidationRuleStringExactLength(int exactLength, bool trimWhiteSpace)
        {
            ExactLength = exactLength;
            TrimWhiteSpace = trimWhiteSpace;
        }

        /// <summary>
        /// Validates the upon instantiation given validation criteria against a value.
        /// </summary>
        /// <param name="value">The value to be validated.</param>
        /// <param name="validationData">The validation data. Not used.</param>
        /// <param name="cultureInfo">The culture info. Not used.</param>
        /// <returns>A validation result (if not valid, it also tells the reason for invalidity).</returns>
        public override IValidationResult Validate(object value, object validationData, CultureInfo cultureInfo)
        {
            // When trimming, whitespace-only strings count as empty and pass; without trimming
            // they are measured as they are.
            if(IsValueNullOrStringAndEmpty(value, TrimWhiteSpace))
            {
                return GetValidResult();
            }
            // A value that is not a string becomes null here and is then measured as the empty
            // string.
            string stringToCheck = value as string;
            if(string.IsNullOrEmpty(stringToCheck))
            {
                // A non-string value therefore fails unless ExactLength is 0.
                stringToCheck = "";
            }
            if(TrimWhiteSpace)
            {
                // Trimming happens before measuring: with ExactLength 3, the value " abc " passes
                // only when TrimWhiteSpace is true.
                stringToCheck = stringToCheck.Trim();
            }
            // Length counts UTF-16 code units, so a character outside the basic plane counts as
            // two.
            if(stringToCheck.Length != ExactLength)
            {
                return GetInvalidResult(string.Format(ValidationRules.StringExactLength, ExactLength));
            }
            return GetValidResult();
        }

        /// <summary>
        /// Creates a memento (a state representation) of a ValidationRuleStringExactLength.
        /// </summary>
        /// <param name="metaInformationLookUpTable">
        /// The meta information look-up table to cache meta information for the memento creation.
        /// </param>
        /// <returns>The memento created.</returns>
        public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return new ValidationRuleStringExactLengthDump(this, metaInformationLookUpTable);
        }

        /// <summary>
        /// Not implemented, like the other rules of this kind.
        /// </summary>
        public override void SetMemento(IMemento memento)
        {
            throw new NotImplementedException();
        }
    }
}
