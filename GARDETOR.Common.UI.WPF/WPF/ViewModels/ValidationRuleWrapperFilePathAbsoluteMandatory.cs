/*
 * Defines a rule set that requires a value that is an absolute file path. It exposes that set as a
 * parameterless validation rule wrapper, so it can be used where a rule needs a default
 * constructor.
 */
using GARDETOR.Common.Core.Data.Validation;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public static class ValidationRuleCollectionPath
    {
        #region Public

        internal static ValidationRuleSet FilePathAbsoluteMandatory()
        {
            return new ValidationRuleSet(false,
                new ValidationRuleMandatory(true),
                new ValidationRulePathAbsolute(),
				new ValidationRuleFilePath());
        }

        #endregion
    }

	public class ValidationRuleWrapperFilePathAbsoluteMandatory : AValidationRuleWrapper
	{
		public ValidationRuleWrapperFilePathAbsoluteMandatory()
			: base(ValidationRuleCollectionPath.FilePathAbsoluteMandatory(), null)
		{
		}
	}
}
