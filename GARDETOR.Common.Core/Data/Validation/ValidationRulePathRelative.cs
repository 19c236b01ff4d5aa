using System;
using System.Globalization;

using GARDETOR.Common.Core.Resources;

namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// Validation rule that validates whether a path is relative.
    /// </summary>
    public class ValidationRulePathRelative : AValidationRule
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <code>ValidationRulePathRelative</code> class.
        /// </summary>
        public ValidationRulePathRelative()
        {
        }

        #endregion

        #region Public Methods

        /// <inheritdoc />
        public override IValidationResult Validate(
            object value, object validationData, CultureInfo cultureInfo)
        {
            // Unlike the absolute rule, an empty or whitespace value passes here.
            if(IsValueNullOrStringAndEmpty(value, true))
            {
                return GetValidResult();
            }
            // Relativeness is decided by the generic path's IsRelative property.
            if(!Global.Core.FileSystem.PathFactory.CreatePath(value as string).IsRelative)
            {
                return GetInvalidResult(ValidationRules.PathRelative);
            }
            return GetValidResult();
        }

        /// <inheritdoc />
        public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return new ValidationRulePathRelativeDump(this, metaInformationLookUpTable);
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
