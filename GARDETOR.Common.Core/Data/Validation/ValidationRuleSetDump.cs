using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// The validation rule set dump that represents the dump type of the set.
    /// </summary>
    internal class ValidationRuleSetDump : AMemento, IValidationRuleSet, IValidationRule
    {
        /// <summary>
        /// Initializes a new instance of a ValidationRuleSetDump.
        /// </summary>
        /// <param name="toDump">Object to dump.</param>
        /// <param name="metaInformationLookUpTable">Meta information look up table.</param>
        public ValidationRuleSetDump(object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
                : base(toDump, metaInformationLookUpTable)
        {
        }

        /// <summary>
        /// Initializes a new instance of a ValidationRuleSetDump.
        /// </summary>
        /// <param name="mementoPropertySetRepresentation">Memento property set representation.</param>
        /// <param name="metaInformationLookUpTable">Meta information look up table.</param>
        public ValidationRuleSetDump(
                    IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable)
                : base(mementoPropertySetRepresentation, metaInformationLookUpTable)
        {
        }

        /// <summary>
        /// Gets or sets whether or not to stop on the first invalidity.
        /// </summary>
        public bool StopOnFirstInvalidity { get; set; }

        /// <summary>
        /// Gets or sets The validation rules.
        /// </summary>
        public IList ValidationRules { get; set; }

        /// <summary>
        /// The dump holds only saved state, StopOnFirstInvalidity and ValidationRules, and cannot
        /// validate.
        /// </summary>
        IValidationResult IValidationRule.Validate(object value, object validationData, CultureInfo cultureInfo)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Both Validate entry points throw, so a dump must not be placed where a working rule set
        /// is expected.
        /// </summary>
        public IValidationResultRuleSet Validate(object value, object validationData, CultureInfo cultureInfo)
        {
            throw new System.NotSupportedException();
        }
    }
}
