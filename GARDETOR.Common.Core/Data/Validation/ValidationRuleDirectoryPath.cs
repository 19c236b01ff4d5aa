/*
 * Checks that a string forms a valid directory path, and lets null or empty input pass. It builds
 * a directory-specific path and hands it to ValidationRulePath through the protected field, so the
 * base class judges that object instead of creating a generic path.
 */
using System.Globalization;

using GARDETOR.Common.Core.Resources;

namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// Validation rule that validates whether a directory path is valid.
    /// </summary>
    public class ValidationRuleDirectoryPath : ValidationRulePath
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <code>ValidationRuleDirectoryPath</code> class.
        /// </summary>
        public ValidationRuleDirectoryPath()
        {
        }

        #endregion

        #region Public Methods

        /// <inheritdoc />
        public override IValidationResult Validate(
            object value, object validationData, CultureInfo cultureInfo)
        {
            // Empty input passes; requiring a value is left to a rule such as
            // ValidationRuleMandatory.
            if (IsValueNullOrStringAndEmpty(value, true))
            {
                return GetValidResult();
            }
            // The base Validate uses _pathToValidate first and only builds a path from value when
            // the field is null.
            _pathToValidate = Global.Core.FileSystem.PathFactory.CreateDirectoryPath(value as string);
            return base.Validate(value, validationData, cultureInfo);
        }

        /// <inheritdoc />
        public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return new ValidationRuleDirectoryPathDump(this, metaInformationLookUpTable);
        }

        #endregion
    }
}
