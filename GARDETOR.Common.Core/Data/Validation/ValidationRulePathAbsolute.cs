using System;
using System.Globalization;

using GARDETOR.Common.Core.Resources;

namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// Validation rule that validates whether a path is absolute.
    /// </summary>
    public class ValidationRulePathAbsolute : AValidationRule
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <code>ValidationRulePathAbsolute</code> class.
        /// </summary>
        public ValidationRulePathAbsolute()
        {
        }

        #endregion

        #region Public Methods

        /// <inheritdoc />
        public override IValidationResult Validate(
            object value, object validationData, CultureInfo cultureInfo)
        {
            // An empty or whitespace value fails, because an absent path is not absolute.
            if(IsValueNullOrStringAndEmpty(value, true))
            {
                return GetInvalidResult(ValidationRules.PathAbsolute);
            }
            // Absoluteness is decided by the generic path's IsAbsolute property.
            if(!Global.Core.FileSystem.PathFactory.CreatePath(value as string).IsAbsolute)
            {
                return GetInvalidResult(ValidationRules.PathAbsolute);
            }
            return GetValidResult();
        }

        /// <inheritdoc />
        public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return new ValidationRulePathAbsoluteDump(this, metaInformationLookUpTable);
        }

        /// <summary>
        /// Not implemented, like the other rules of this kind.
        /// </summary>
        public override void SetMemento(IMemento memento)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
