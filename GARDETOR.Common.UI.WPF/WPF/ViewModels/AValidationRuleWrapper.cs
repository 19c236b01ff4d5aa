/*
 * Adapts an IValidationRule to WPF's ValidationRule so it can be used in bindings. Validate passes
 * the value, the stored validation data and the culture to the wrapped rule and converts its
 * result into WPF's ValidationResult.
 */
using System.Windows.Controls;
using GARDETOR.Common.Core.Data.Validation;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    using System;
    using System.Globalization;

    public abstract class AValidationRuleWrapper : ValidationRule
    {
        protected IValidationRule _validationRule;
        /// <summary>
        /// Extra context handed to the wrapped rule on every validation call, unchanged.
        /// </summary>
        protected Object _validationData;


        public AValidationRuleWrapper(IValidationRule validationRule, Object validationData)
        {
            _validationRule = validationRule;
            _validationData = validationData;
        }


        /// <summary>
        /// Maps a valid result to the shared ValidResult and an invalid one to a failed result
        /// carrying the rule's error message.
        /// </summary>
        protected System.Windows.Controls.ValidationResult ConvertValidationResult(IValidationResult validationResult)
        {
            if (validationResult.IsValid)
            {
                return System.Windows.Controls.ValidationResult.ValidResult;
            }
            return new System.Windows.Controls.ValidationResult(false, validationResult.ErrorMessage);
        }


        /// <summary>
        /// Performs the same mapping as ConvertValidationResult, inline.
        /// </summary>
        public override System.Windows.Controls.ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            IValidationResult validationRuleValidationResult = _validationRule.Validate(value, _validationData, cultureInfo);
            if (validationRuleValidationResult.IsValid)
            {
                return System.Windows.Controls.ValidationResult.ValidResult;
            }
            return new System.Windows.Controls.ValidationResult(false, validationRuleValidationResult.ErrorMessage);
        }
    }
}
