/*
 * Checks one column value against its schema, then against any extra constraints that the row's
 * template defines for that column. The constructor reads the schema's data type once to get the
 * text and numeric flags and builds the sub-rules. Validate then runs these steps in order:
 * presence, type, conversion, length or decimal places, and row constraints. It returns the first
 * failure, prefixed with the column alias.
 */
using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Reflection;
using GARDETOR.Common.Database.Schema;
using System;
using System.Globalization;

namespace GARDETOR.Common.Database.Data.Validation {
	public class ValidationRuleColumnSchema : AValidationRule {
		#region Fields

		private readonly IColumnSchema _columnSchema;
		private TypeCodeGI _typeCode = TypeCodeGI.Null;
		private readonly bool _isTypeText;
		private readonly bool _isTypeNumeric;

		private readonly IValidationRule _validationRuleMandatory;
		private readonly IValidationRule _validationRuleType;

		private readonly IValidationRule _validationRuleStringMaxLength;
		private readonly IValidationRule _validationRuleNumericMaxNumberOfDecimalPlaces;

		public IColumnSchema ColumnSchema => _columnSchema;
		#endregion

		public ValidationRuleColumnSchema(IColumnSchema columnSchema) {
			_columnSchema = columnSchema;
			// With no schema, the flags stay false and no sub-rule is built, so Validate depends
			// on a schema having been given.
			if (_columnSchema == null) return;

			_typeCode = Global.Core.Reflection.ReflectionManager.GetTypeCode(_columnSchema.DataType);
			_isTypeNumeric = Global.Core.Reflection.ReflectionManager.IsTypeNumeric(_typeCode);
			_isTypeText = Global.Core.Reflection.ReflectionManager.IsTypeText(_typeCode);

			_validationRuleMandatory = new ValidationRuleMandatory(true);
			_validationRuleType = new ValidationRuleType(_columnSchema.DataType);

			// Each limit rule is built only for its type family. Validate also requires a positive
			// limit before using it, so a CharMaxLength or ScalePrecision of zero means no limit.
			if (_isTypeText)
				_validationRuleStringMaxLength = new ValidationRuleStringMaxLength(_columnSchema.CharMaxLength, true);
			if (_isTypeNumeric)
				_validationRuleNumericMaxNumberOfDecimalPlaces = new ValidationRuleNumericMaxNumberOfDecimalPlaces(_columnSchema.ScalePrecision);
		}

		#region Public Methods

		public override IValidationResult Validate(
			object value,
			object validationData,
			CultureInfo cultureInfo
		) {
			IValidationResult validationResult = null;

			validationResult = _validationRuleMandatory.Validate(value, validationData, cultureInfo);

			// The mandatory rule acts as a presence check. If it fails, the value counts as
			// absent, which passes only for nullable columns, and the type and limit checks are
			// skipped.
			var valueIsNull = !validationResult.IsValid;
			if (valueIsNull) {
				if (_columnSchema.IsNullable)
					validationResult = GetValidResult();
				else
					return GetInvalidResult(validationResult);
			}

			object typedValue = null;
			if (!valueIsNull) {
				validationResult = _validationRuleType.Validate(value, validationData, cultureInfo);
				if (!validationResult.IsValid)
					return GetInvalidResult(validationResult);

				// Conversion runs after the type rule, so the limit rules and the row constraints
				// see the typed value; for an absent value, typedValue stays null.
				typedValue = TypeConversionHelper.ObjectToType(
					value,
					_columnSchema.DataType,
					false,
					cultureInfo
				);

				if (_isTypeText && _columnSchema.CharMaxLength > 0) {
					validationResult = _validationRuleStringMaxLength.Validate(typedValue, validationData, cultureInfo);
					if (!validationResult.IsValid)
						return GetInvalidResult(validationResult);
				}

				if (_isTypeNumeric && _columnSchema.ScalePrecision > 0) {
					validationResult = _validationRuleNumericMaxNumberOfDecimalPlaces.Validate(typedValue, validationData, cultureInfo);
					if (!validationResult.IsValid)
						return GetInvalidResult(validationResult);
				}
			}

			// Row constraints run only when validationData is an IDataRow. They are looked up by
			// column identifier in the row's template, and the first invalid one ends validation.
			var dataRow = validationData as IDataRow;
			if (dataRow != null) {
				var columnConstraints = dataRow.Template.GetColumnConstraints(_columnSchema.ColumnIdentifier);
				foreach (IValidationRule columnConstraint in columnConstraints) {
					validationResult = columnConstraint.Validate(typedValue, validationData, cultureInfo);
					if (!validationResult.IsValid)
						return GetInvalidResult(validationResult);
				}
			}

			return GetValidResult();
		}

		private IValidationResult GetInvalidResult(IValidationResult validationResult) {
			// For example, alias "Price" and error "Too many decimals" give "Price: Too many
			// decimals".
			var message = $"{_columnSchema.ColumnAlias}: {validationResult.ErrorMessage}";
			return Global.Core.Data.ValidationFactory.CreateValidationResult(validationResult, message);
		}

		#endregion

		#region Overridden Methods

		public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable) {
			return new ValidationRuleColumnSchemaDump(this, metaInformationLookUpTable);
		}

		public override void SetMemento(IMemento memento) {
			throw new NotImplementedException();
		}

		#endregion
	}
}
