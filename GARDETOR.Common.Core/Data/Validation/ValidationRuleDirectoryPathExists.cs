/*
 * Checks that a string names an existing directory. It builds a directory path and stores it in
 * the protected field, and ValidationRulePathExists then tests whether that object exists, failing
 * with the path-exists message.
 */
using System.Globalization;

using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Core.Resources;

namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// Validation rule that validates whether a directory path exists.
    /// </summary>
    public class ValidationRuleDirectoryPathExists : ValidationRulePathExists
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <code>ValidationRuleDirectoryPathExists</code> class.
        /// </summary>
        public ValidationRuleDirectoryPathExists()
        {
        }

        #endregion

        #region Public Methods

        /// <inheritdoc />
        public override IValidationResult Validate(
            object value, object validationData, CultureInfo cultureInfo)
        {
            // Unlike the path-valid rules, empty input fails here, and it gets the path-is-valid
            // message rather than the path-exists one.
            if (IsValueNullOrStringAndEmpty(value, true))
            {
                return GetInvalidResult(ValidationRules.PathIsValid);
            }
            // With the field set, the base skips its own empty check and its generic path
            // creation.
            _pathToValidate = Global.Core.FileSystem.PathFactory.CreateDirectoryPath(value as string);
            return base.Validate(value, validationData, cultureInfo);
        }

        /// <inheritdoc />
        public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            // Returns this rule's own dump type rather than the base class's
            // ValidationRulePathExistsDump.
            return new ValidationRuleDirectoryPathExistsDump(this, metaInformationLookUpTable);
        }

        #endregion
    }
}
