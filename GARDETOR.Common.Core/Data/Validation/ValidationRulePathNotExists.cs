using System;
using System.Globalization;

using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Core.Resources;

namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// Validation rule that validates whether a path does not exists.
    /// </summary>
    public class ValidationRulePathNotExists : AValidationRule
    {
        #region Fields

        /// <summary>
        /// The path to validate.
        /// </summary>
        protected IPath _pathToValidate;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <code>ValidationRulePathNotExists</code> class.
        /// </summary>
        public ValidationRulePathNotExists()
        {
        }

        #endregion

        #region Public Methods

        /// <inheritdoc />
        public override IValidationResult Validate(
            object value, object validationData, CultureInfo cultureInfo)
        {
            // A subclass may have set a typed path before calling this method; otherwise a generic
            // path is built from the value.
            IPath pathToBeValidated = _pathToValidate;
            if(pathToBeValidated == null)
            {
                // An empty or whitespace value passes, since nothing can exist at an empty path.
                if(IsValueNullOrStringAndEmpty(value, true))
                {
                    return GetValidResult();
                }
                pathToBeValidated = Global.Core.FileSystem.PathFactory.CreatePath(value as string);
            }
            // Existence is decided by the path's IsExisting property at the moment of the call.
            if(pathToBeValidated.IsExisting)
            {
                return GetInvalidResult(ValidationRules.PathNotExists);
            }
            return GetValidResult();
        }

        /// <inheritdoc />
        public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return new ValidationRulePathNotExistsDump(this, metaInformationLookUpTable);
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
