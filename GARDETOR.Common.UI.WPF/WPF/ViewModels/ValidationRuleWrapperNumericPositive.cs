/*
 * Positive-number validation for WPF bindings, with subclasses for double and Int32. Validate
 * unwraps a BindingExpression to the value of its IValidationValueProvider data item. It parses
 * strings into the target numeric type using the application's GUI culture, then passes the result
 * to the base wrapper's predefined positive-numeric rules. The double subclass first rejects
 * strings that end with the decimal separator.
 */
using System;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Reflection;
using GARDETOR.Common.Core.Conversion;
using System.Globalization;
using GARDETOR.Common.Core.Resources;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
	public abstract class AValidationRuleWrapperNumericPositive : AValidationRuleWrapper
	{
		/// <summary>
		/// Resolved once in the constructor and used by every parse.
		/// </summary>
		private TypeCodeGI _numericTypeGI;

		#region Constructors

		public AValidationRuleWrapperNumericPositive(Type numericType)
			: base(PredefinedRuleSets.NumericPositive(numericType), null)
		{
			_numericTypeGI = GARDETOR.Global.Core.Reflection.ReflectionManager.GetTypeCode(numericType);
		}

		#endregion

		#region Protected methods

		public override System.Windows.Controls.ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			// Get the value inside.
			var valueAsBindingExpression = value as System.Windows.Data.BindingExpression;
			if (valueAsBindingExpression != null)
			{
				value = valueAsBindingExpression.DataItem as IValidationValueProvider;
				if (value != null)
				{
					value = (value as IValidationValueProvider).Value;
				}
			}

			// Parse string to a numeric type if required
			string valueAsString = value as string;
			if (valueAsString != null)
			{
				object parsedValue;
				var parsedSuccessfully = ParseHelper.TryParseToSpecificType(valueAsString, this._numericTypeGI, GARDETOR.Global.Core.CultureGUI, out parsedValue);
				// Only parsedValue is checked; when it is null, the original string goes on to the
				// base rules unchanged.
				if (parsedValue != null)
				{
					value = parsedValue;
				}
			}
			
			// Validate
			if (value != null)
			{
				return base.Validate(value, cultureInfo);
			}
			else
			{
				// A null input, or a binding whose data item is not an IValidationValueProvider,
				// throws here rather than returning a failed result.
				throw new NotSupportedException();
			}
		}

		#endregion
	}

	#region ValidationRuleWrapperDoublePositive

	public class ValidationRuleWrapperDoublePositive : AValidationRuleWrapperNumericPositive
	{
		#region Constructors

		public ValidationRuleWrapperDoublePositive()
			: base(typeof(double))
		{
		}

		#endregion

		#region Protected methods

		public override System.Windows.Controls.ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			string stringValue = value as string;
			if (stringValue != null)
			{
				// This check uses the cultureInfo argument, while parsing uses the GUI culture.
				// With '.' as separator, "3." is rejected as an invalid format. It only applies
				// when value is a plain string, not a BindingExpression.
				string decimalSeparator = cultureInfo.NumberFormat.NumberDecimalSeparator;
				if (stringValue.EndsWith(decimalSeparator) == true)
				{
					return new System.Windows.Controls.ValidationResult(false, ValidationRules.NumericInvalidFormat);
				}
			}

			return base.Validate(value, cultureInfo);
		}

		#endregion
	}

	#endregion

	#region ValidationRuleWrapperIntegerPositive
	public class ValidationRuleWrapperIntegerPositive : AValidationRuleWrapperNumericPositive
	{
		#region Constructors

		public ValidationRuleWrapperIntegerPositive()
			: base(typeof(Int32))
		{
		}

		#endregion
	}
	#endregion
}
