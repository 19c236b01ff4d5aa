/*
 * Checks that a string names a directory that does not exist yet, and lets null or empty input
 * pass. The directory path built here goes into the protected field, and
 * ValidationRulePathNotExists fails with the path-not-exists message when that path exists.
 */
using System.Globalization;

using GARDETOR.Common.Core.FileSystem;
using GARDETOR.Common.Core.Resources;

namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// Validation rule that validates whether a directory path does not exists.
    /// </summary>
    public class ValidationRuleDirectoryPathNotExists : ValidationRulePathNotExists
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <code>ValidationRuleDirectoryPathNotExists</code> class.
        /// </summary>
        public ValidationRuleDirectoryPathNotExists()
        {
        }

        #endregion

        #region Public Methods

        /// <inheritdoc />
        public override IValidationResult Validate(
            object value, object validationData, CultureInfo cultureInfo)
        {
            // Empty input passes, whereas the matching exists rule rejects it.
            if (IsValueNullOrStringAndEmpty(value, true))
            {
                return GetValidResult();
            }
            // With the field set, the base tests this directory path instead of building a generic
            // one from value.
            _pathToValidate = Global.Core.FileSystem.PathFactory.CreateDirectoryPath(value as string);
            return base.Validate(value, validationData, cultureInfo);
        }

        /// <inheritdoc />
        public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            // Returns this rule's own dump type rather than the base class's
            // ValidationRulePathNotExistsDump.
            return new ValidationRuleDirectoryPathNotExistsDump(this, metaInformationLookUpTable);
        }

        #endregion
    }
}
