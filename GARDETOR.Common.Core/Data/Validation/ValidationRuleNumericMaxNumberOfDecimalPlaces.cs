using System;
using System.Globalization;

using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core.Resources;

namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// Validation rule for checking whether a numeric value has a maximum number of decimal places.
    /// </summary>
    public class ValidationRuleNumericMaxNumberOfDecimalPlaces : AValidationRule
    {
        /// <summary>
        /// Gets the maximum number of decimal places allowed.
        /// </summary>
        [IncludeInMemento]
        public int MaxNumberOfDecimalPlaces { get; }

        /// <summary>
        /// The value is converted to decimal, not double, so the scale read below is exact.
        /// </summary>
        private Type decimalType = typeof(decimal);

        /// <summary>
        /// Initializes a new instance of the <code>ValidationRuleNumericMaxNumberOfDecimalPlaces</code> class.
        /// </summary>
        public ValidationRuleNumericMaxNumberOfDecimalPlaces(int maxNumberOfDecimalPlaces)
        {
            MaxNumberOfDecimalPlaces = maxNumberOfDecimalPlaces;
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
            // An empty or whitespace value is valid; only real numbers are checked.
            if(IsValueNullOrStringAndEmpty(value, true))
            {
                return GetValidResult();
            }
            decimal valueToCheck = (decimal)TypeConversionHelper.ObjectToType(value, decimalType, cultureInfo);
            // The fourth element of decimal.GetBits holds the scale in bits 16 to 23, so byte 2 of
            // its little-endian bytes is the count of decimal places.
            int[] bits = decimal.GetBits(valueToCheck);
            // This is the stored scale, trailing zeros included: 1.50m has scale 2 while 1.5m has
            // scale 1, so with a maximum of 1 the first fails.
            byte exponent = BitConverter.GetBytes(bits[3])[2];
            if(exponent > MaxNumberOfDecimalPlaces)
            {
                return GetInvalidResult(string.Format(ValidationRules.NumericMaxNumberOfDecimalPlaces, MaxNumberOfDecimalPlaces));
            }
            return GetValidResult();
        }

        /// <summary>
        /// Creates a memento (a state representation) of a ValidationRuleNumericMaxNumberOfDecimalPlaces.
        /// </summary>
        /// <param name="metaInformationLookUpTable">
        /// The meta information look-up table to cache meta information for the memento creation.
        /// </param>
        /// <returns>The memento created.</returns>
        public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return new ValidationRuleNumericMaxNumberOfDecimalPlacesDump(this, metaInformationLookUpTable);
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
