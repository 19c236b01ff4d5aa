/*
 * Adapts a view model's own validation to the WPF ValidationRule pipeline, turning its
 * IValidationResult into a WPF ValidationResult.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;
using GARDETOR.Common.Core;
using GARDETOR.Common.Database;
using GARDETOR.Common.Database.Data.Validation;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Resources;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class ValidatableWrapper : AValidationRuleWrapper
    {
        public ValidatableWrapper() : base(null, null)
        {
            // With UpdatedValue, WPF passes the BindingExpression rather than the value, which is
            // why Validate also reads the binding's DataItem.
            this.ValidationStep = ValidationStep.UpdatedValue;
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            IValidatable valueObject = value as IValidatable;
            if (valueObject == null)
            {
                BindingExpression x = value as BindingExpression;
                if (x != null)
                {
                    valueObject = x.DataItem as IValidatable;
                }
            }

            // A target that is not IValidatable is a usage error, so an exception is thrown rather
            // than a result returned.
            if (valueObject == null)
                throw new ArgumentException("Aus value kann kein IValidatable Objekt abgeleitet werden.");

            return this.ConvertValidationResult(valueObject.Validate(cultureInfo));
        }
    }
}
