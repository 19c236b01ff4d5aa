using System;
using System.Globalization;

using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core.Resources;

namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// Validation rule for checking whether a numeric value is not negative.
    /// </summary>
    public class ValidationRuleNumericPositive : AValidationRule
    {
        /// <summary>
        /// The value is converted to double before comparing with zero.
        /// </summary>
        private Type type = typeof(double);

        /// <summary>
        /// Initializes a new instance of the <code>ValidationRuleNumericPositive</code> class.
        /// </summary>
        public ValidationRuleNumericPositive()
        {
        }

        /// <summary>
        /// Validates the upon instantiation given validation criteria against a value.
        /// </summary>
        /// <param name="value">The value to be validated.</param>
        /// <param name="validationData">The validation data. Not used.</param>
        /// <param name="cultureInfo">The culture info used for the conversion of the value.</param>
        /// <returns>A validation result (if not valid, it also tells the reason for invalidity).</returns>
        public override IValidationResult Validate(object value, object validationData, CultureInfo cultureInfo)
        {
            // An empty or whitespace value is valid; only a given number is checked.
            if(IsValueNullOrStringAndEmpty(value, true))
            {
                return GetValidResult();
            }
            // Only values below zero fail, so zero passes even though the rule is called positive.
            if((double)TypeConversionHelper.ObjectToType(value, type, cultureInfo) < 0)
            {
                return GetInvalidResult(ValidationRules.NumericPositive);
            }
            return GetValidResult();
        }

        /// <summary>
        /// Creates a memento (a state representation) of a ValidationRuleNumericPositive.
        /// </summary>
        /// <param name="metaInformationLookUpTable">
        /// The meta information look-up table to cache meta information for the memento creation.
        /// </param>
        /// <returns>The memento created.</returns>
        public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return new ValidationRuleNumericPositiveDump(this, metaInformationLookUpTable);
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
