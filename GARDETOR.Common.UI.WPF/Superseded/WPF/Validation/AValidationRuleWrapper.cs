/*
 * Adapts a GARDETOR IValidationRule to WPF's ValidationRule so that bindings can use it. Validate
 * passes the bound value, the data given at construction and the culture to the wrapped rule. It
 * then returns WPF's valid result, or a failed result carrying the rule's error message.
 */
using System.Globalization;
using System.Windows.Controls;
using GARDETOR.Common.Core.Data.Validation;


namespace GARDETOR.Common.UI.WPF.Validation
{
    public abstract class AValidationRuleWrapper : ValidationRule
    {
        protected IValidationRule _validationRule;
        protected object _validationData;
        public AValidationRuleWrapper(IValidationRule validationRule, object validationData)
        {
            _validationRule = validationRule;
            _validationData = validationData;
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            IValidationResult result = _validationRule.Validate(value, _validationData, cultureInfo);
            if (result.IsValid)
                return ValidationResult.ValidResult;
            return new ValidationResult(false, result.ErrorMessage);
        }
    }
}
