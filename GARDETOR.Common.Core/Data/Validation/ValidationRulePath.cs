using System;
using System.Globalization;

using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Core.Resources;

namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// Validation rule that validates whether a path is valid.
    /// </summary>
    public class ValidationRulePath : AValidationRule
    {
        #region Fields

        /// <summary>
        /// The path to validate.
        /// </summary>
        protected IPath _pathToValidate;
        
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <code>ValidationRulePath</code> class.
        /// </summary>
        public ValidationRulePath()
        {
        }

        #endregion

        #region Public Methods

        /// <inheritdoc />
        public override IValidationResult Validate(
            object value, object validationData, CultureInfo cultureInfo)
        {
            // A subclass may have set a typed file or directory path before calling this method;
            // otherwise a generic path is built from the value.
            IPath pathToBeValidated = _pathToValidate;
            if(pathToBeValidated == null)
            {
                // Empty or whitespace values are treated as valid when no subclass has set a path.
                if(IsValueNullOrStringAndEmpty(value, true))
                {
                    return GetValidResult();
                }
                pathToBeValidated = Global.Core.FileSystem.PathFactory.CreatePath(value as string);
            }
            // Validity is decided entirely by the path object's IsValid property.
            if(!pathToBeValidated.IsValid)
            {
                return GetInvalidResult(ValidationRules.PathIsValid);
            }
            return GetValidResult();
        }

        /// <inheritdoc />
        public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return new ValidationRulePathDump(this, metaInformationLookUpTable);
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
