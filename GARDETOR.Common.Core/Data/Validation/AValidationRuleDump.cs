/*
 * Base for memento dumps of validation rules, passing construction through to AMemento from either
 * the object being dumped or a property-set representation. The parameterless form is kept for
 * automatic recreation.
 */
using System;

namespace GARDETOR.Common.Core.Data.Validation
{
    public abstract class AValidationRuleDump : AMemento, IValidationRule
    {
        #region Constructors

        /// <summary>
        /// Used by automatic recreation methods of the derived dumps.
        /// </summary>
        protected AValidationRuleDump()
        { }

        protected AValidationRuleDump(object toDump,
                                      IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(toDump, metaInformationLookUpTable)
        { }

        protected AValidationRuleDump(IPropertySet mementoPropertySetRepresentation,
                                      IMementoMetaInformationLookUpTable metaInformationLookUpTable)
            : base(mementoPropertySetRepresentation, metaInformationLookUpTable)
        { }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// A dump only carries rule data, so validating through it always throws
        /// NotSupportedException.
        /// </summary>
        public IValidationResult Validate(object value, object validationData, System.Globalization.CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }

        #endregion Methods
    }
}
