/*
 * Validates one value against the settings of a column schema: whether it may be empty, its data
 * type, and, for text or numeric columns, the maximum length or number of decimal places. The
 * constructor reads the schema once and builds the sub-rules it needs. Validate runs them in
 * order, stops at the first failure and returns that failure's message. Restoring does not use
 * SetMemento; the memento carries the schema in ValidationRuleColumnSchemaDump.
 */
using System.Globalization;
using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Reflection;
using GARDETOR.Common.Database.Schema;

namespace GARDETOR.Common.Database.Data.Validation
{
	/// <summary>
	/// Prüft, ob der Wert entsprechend der Einstellungen (Wertetyp, Min- und Max-Werte etc.) im umschließendenen
	/// <see cref="IColumnSchema"/> gültig ist.
	/// </summary>
    public class ValidationRuleColumnSchemaProperties
        : AValidationRule
    {
        #region Felder

        /// <summary>
        /// May be null. The constructor then builds no sub-rules, and Validate fails with a
        /// NullReferenceException on the first sub-rule.
        /// </summary>
        private IColumnSchema _columnSchema;
        private bool _isTypeText = false;
        private bool _isTypeNumeric = false;

        private IValidationRule _validationRuleMandatory;
        private IValidationRule _validationRuleType;
        private IValidationRule _validationRuleStringMaxLength;
        private IValidationRule _validationRuleNumericMaxNumberOfDecimalPlaces;

        #endregion //Felder

        #region Eigenschaften

        public IColumnSchema ColumnSchema
        {
            get
            {
                return _columnSchema;
            }
        }

        /// <summary>
        /// Stays TypeCodeGI.Null when the schema is null.
        /// </summary>
        private TypeCodeGI _typeCode = TypeCodeGI.Null;

        #endregion //Eigenschaften

        #region Konstruktoren

        public ValidationRuleColumnSchemaProperties(IColumnSchema columnSchema)
        {
            _columnSchema = columnSchema;

            if (_columnSchema == null)
                return;

            // The type code decides which optional sub-rules exist; the text and numeric flags are
            // both derived from it.
            _typeCode = Global.Core.Reflection.ReflectionManager.GetTypeCode(_columnSchema.DataType);

            _isTypeNumeric = Global.Core.Reflection.ReflectionManager.IsTypeNumeric(_typeCode);
            _isTypeText = Global.Core.Reflection.ReflectionManager.IsTypeText(_typeCode);

            // Used to detect an empty value. Whether that failure is returned depends on the
            // column, as decided in Validate.
            _validationRuleMandatory = new ValidationRuleMandatory(true);
            _validationRuleType = new ValidationRuleType(_columnSchema.DataType);

            // The length and decimal rules are built only under the same flags that Validate
            // checks before using them, so they are never null where they are used.
            if (_isTypeText)
                _validationRuleStringMaxLength = new ValidationRuleStringMaxLength(_columnSchema.CharMaxLength, true);

            if (_isTypeNumeric)
                _validationRuleNumericMaxNumberOfDecimalPlaces = new ValidationRuleNumericMaxNumberOfDecimalPlaces(_columnSchema.ScalePrecision);
        }

        #endregion //Konstruktoren

        #region Methoden

        # region Validierung

        public override IValidationResult Validate(object value, object validationData, CultureInfo cultureInfo)
        {
            IValidationResult result = null;

            result = _validationRuleMandatory.Validate(value, validationData, cultureInfo);

            // mandatory is true when the value is empty. Example: null for a column that is
            // neither nullable nor read-only returns the mandatory rule's failure, while the same
            // null for a nullable column is valid without any further checks.
            bool mandatory = !result.IsValid;

            if (mandatory)
            {
                if (_columnSchema.IsNullable || _columnSchema.IsReadOnly)
                    result = GetValidResult();
                else
                    return GetInvalidResult(result.ErrorMessage);
            }

            object typedValue = null;

            // An empty value skips the type, length and decimal checks entirely.
            if (!mandatory)
            {
                result = _validationRuleType.Validate(value, validationData, cultureInfo);

                if (!result.IsValid)
                    return GetInvalidResult(result.ErrorMessage);

                // The later checks run on the value converted with cultureInfo, not on the raw
                // input.
                typedValue = TypeConversionHelper.ObjectToType(value, _columnSchema.DataType, cultureInfo);

                // A CharMaxLength of 0 or less disables the length check. In the same way, a
                // ScalePrecision of 0 or less disables the decimal-places check below.
                if (_isTypeText && _columnSchema.CharMaxLength > 0)
                {
                    result = _validationRuleStringMaxLength.Validate(typedValue, validationData, cultureInfo);

                    if (!result.IsValid)
                        return GetInvalidResult(result.ErrorMessage);
                }

                if (_isTypeNumeric && _columnSchema.ScalePrecision > 0)
                {
                    result = _validationRuleNumericMaxNumberOfDecimalPlaces.Validate(typedValue, validationData, cultureInfo);

                    if (!result.IsValid)
                        return GetInvalidResult(result.ErrorMessage);
                }
            }

            return GetValidResult();
        }

        # endregion //Validierung

        #region IMemento

        public override IMemento CreateMemento(IMementoMetaInformationLookUpTable metaInformationLookUpTable)
        {
            return new ValidationRuleColumnSchemaDump(this, metaInformationLookUpTable);
        }

        /// <summary>
        /// Restoring goes through MementoFactoryValidation.CreateValidationRuleColumnSchemaOriginator,
        /// which builds a new instance.
        /// </summary>
        public override void SetMemento(IMemento memento)
        {
            throw new System.NotSupportedException();
        }

        #endregion //IMemento

        #endregion //Methoden
    }

    /// <summary>
    /// Holds only the schema. The sub-rules are rebuilt by the constructor whenever a new rule is
    /// made from that schema.
    /// </summary>
    internal class ValidationRuleColumnSchemaDump
        : AValidationRuleDump
    {
        #region Eigenschaften

        public IColumnSchema ColumnSchema
        {
            get;
            set;
        }

        #endregion //Eigenschaften

        #region Konstruktoren

        public ValidationRuleColumnSchemaDump(object toDump, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(toDump, metaInformationLookUpTable) { }

        public ValidationRuleColumnSchemaDump(IPropertySet mementoPropertySetRepresentation, IMementoMetaInformationLookUpTable metaInformationLookUpTable) : base(mementoPropertySetRepresentation, metaInformationLookUpTable) { }

        #endregion //Konstruktoren
    }
}
