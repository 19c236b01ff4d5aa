using System;
using System.Globalization;

using GARDETOR.Common.Core.Resources;

namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// Validation rule for checking whether a value is a mandatory one,
    /// i.e. it may not be null, empty, whitespace etc.
    /// </summary>
    public class ValidationRuleMandatory : AValidationRule
    {
        /// <summary>
        /// Gets a flag whether white space should be treated as null.
        /// </summary>
        [IncludeInMemento]
        public bool TreatWhiteSpaceAsNull { get; }

        /// <summary>
        /// Initializes a new instance of a ValidationRuleMandatory.
        /// </summary>
        /// <param name="treatWhiteSpaceAsNull">Whether white space should be treated as null.</param>
        public ValidationRuleMandatory(bool treatWhiteSpaceAsNull)
        {
            // Marked for the memento so the setting is kept in saved state and appears on the
            // dump.
            TreatWhiteSpaceAsNull = treatWhiteSpaceAsNull;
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
            // DBNull counts as missing as well as null and empty string; whitespace-only strings
            // count as missing only when TreatWhiteSpaceAsNull is true.
            if (Global.Core.Reflection.ReflectionManager.IsDBNull(value) || IsValueNullOrStringAndEmpty(value, TreatWhiteSpaceAsNull))
            {
                return GetInvalidResult(ValidationRules.Mandatory);
            }
            else
            {
                return GetValidResult();
            }
        }

        /// <summary>
        /// Creates a memento (a state representation) of a ValidationRuleMandatory.
        /// </summary>
        /// <param name="metaInformationLookUpTable">
        /// The meta information look-up table to cache meta information for the memento creation.
        /// </param>
        /// <returns>The memento created.</returns>
        public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return new ValidationRuleMandatoryDump(this, metaInformationLookUpTable);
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
