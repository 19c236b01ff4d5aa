using System;
using System.Globalization;

using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Core.Resources;

namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// Validation rule that validates whether a path exists.
    /// </summary>
    public class ValidationRulePathExists : AValidationRule
    {
        #region Fields

        /// <summary>
        /// The path to validate.
        /// </summary>
        protected IPath _pathToValidate;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <code>ValidationRulePathExists</code> class.
        /// </summary>
        public ValidationRulePathExists()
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
                // An empty value fails with the path-validity message, not the existence message.
                if(IsValueNullOrStringAndEmpty(value, true))
                {
                    return GetInvalidResult(ValidationRules.PathIsValid);
                }
                pathToBeValidated = Global.Core.FileSystem.PathFactory.CreatePath(value as string);
            }
            // Existence is decided by the path's IsExisting property, which depends on the current
            // file system.
            if(!pathToBeValidated.IsExisting)
            {
                return GetInvalidResult(ValidationRules.PathExists);
            }
            return GetValidResult();
        }

        /// <inheritdoc />
        public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return new ValidationRulePathExistsDump(this, metaInformationLookUpTable);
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
