using System.Globalization;

using GARDETOR.Common.Core.Resources;

namespace GARDETOR.Common.Core.Data.Validation
{
    /// <summary>
    /// Validation rule that validates whether a file path is valid.
    /// </summary>
    public class ValidationRuleFilePath : ValidationRulePath
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <code>ValidationRuleFilePath</code> class.
        /// </summary>
        public ValidationRuleFilePath()
        {
        }

        #endregion

        #region Public Methods

        /// <inheritdoc />
        public override IValidationResult Validate(
            object value, object validationData, CultureInfo cultureInfo)
        {
            // An empty or whitespace value is treated as valid; pair with ValidationRuleMandatory
            // to require one.
            if (IsValueNullOrStringAndEmpty(value, true))
            {
                return GetValidResult();
            }
            // Setting the inherited field makes the base rule validate a file path rather than a
            // generic path.
            _pathToValidate = Global.Core.FileSystem.PathFactory.CreateFilePath(value as string);
            return base.Validate(value, validationData, cultureInfo);
        }

        /// <inheritdoc />
        public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return new ValidationRuleFilePathDump(this, metaInformationLookUpTable);
        }

        #endregion
    }
}
