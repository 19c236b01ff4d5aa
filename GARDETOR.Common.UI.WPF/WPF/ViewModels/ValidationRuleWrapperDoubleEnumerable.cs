/*
 * Validates text as a ";"-separated list of numbers parsed with the GUI culture. Null or blank
 * input counts as valid. The list is invalid if one entry is blank or if any exception occurs
 * during splitting or parsing.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core.Resources;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class ValidationRuleWrapperDoubleEnumerable : AValidationRuleWrapper
    {
        public ValidationRuleWrapperDoubleEnumerable() : base(null, null)
        {
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value == null)
                return new ValidationResult(true, null);

            string valueText = value as string;
            if (string.IsNullOrWhiteSpace(valueText))
                return new ValidationResult(true, null);

            try
            { 
                IList<string> values = ListHelper.StringToList(valueText, ";", "", "", false);
                List<double> valuesDouble = new List<double>();
                foreach (string singleValue in values)
                {
                    // A blank entry gets its own message rather than the general "not a list" one.
                    if (string.IsNullOrWhiteSpace(singleValue))
                        return new ValidationResult(false, ValidationRules.EnumerableEmptyValue);
                    
                    // Each entry is parsed with the GUI culture, so the decimal separator follows
                    // the user's interface settings.
                    valuesDouble.Add(ParseHelper.DoubleParse(singleValue, Global.Core.CultureGUI));
                    
                }
                return new ValidationResult(true, null);
            }
            catch
            {
                // Any failure from splitting or parsing is reported as the text not being a valid
                // list.
                return new ValidationResult(false, ValidationRules.EnumerableNoList);
            }
        }
    }
}
