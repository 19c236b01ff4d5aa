/*
 * A view model for one name/value row. It holds the raw value object, its formatted text in Value,
 * and DisplayValue, which shows a constraint's name when the column has allowed values. One
 * constructor takes a plain name and value and infers the type code from the object. The other
 * takes it from a column schema: alias, data type, nullability and write access, plus, when
 * validationData is a feature sketch, the column's allowed values and change events. Edits flow
 * from the Value setter through ValueFieldModified, which parses into _valueObject and raises
 * ValueObjectChanged; SetValueObject and sketch events push changes the other way.
 */
using System;
using System.Collections;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Reflection;
using GARDETOR.Common.Database;
using GARDETOR.Common.Database.Data.Validation;
using GARDETOR.Common.Database.Schema;
using GARDETOR.Common.GIS.Cartography;
using GARDETOR.Common.UI;
using GARDETOR.Global.Core;
using GARDETOR.Global.Core.Security;
using System.Collections.Generic;
using System.Windows;

using GARDETOR.Global.Core.Reflection;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class PropertyViewModel : ALabelViewModel
    {
        private string _name = "";
        private TypeCodeGI _valueTypeCode;
        private NumericType _numericType;
        private NumericTypeUnified _numericTypeUnified;
        private object _valueObject;
        /// <summary>
        /// _displayValue and _value are lazy string caches derived from _valueObject; null means
        /// they are recomputed on the next read.
        /// </summary>
        private string _displayValue;
        private string _value;

        /// <summary>
        /// TextBoxVisibility defaults to Visible (the enum's zero value); the constructor swaps the
        /// two only when constraint values exist.
        /// </summary>
        public Visibility ComboBoxVisibility { get; } = Visibility.Hidden;
        public Visibility TextBoxVisibility { get; }

        public IColumnSchema ColumnSchema { get; }
        public object ValidationData { get; }
        /// <summary>
        /// Holds IColumnConstraintValue items from the sketch template's constraints; when it is
        /// non-empty, the row uses the combo box and DisplayValue looks names up here.
        /// </summary>
        private List<object> _valueObjects = new List<object>();

        public string Name
        {
            get { return _name; }
            set
            {
                // Culture-sensitive comparison; setting an equal name raises no PropertyChanged.
                if (_name.Equals(value, StringComparison.CurrentCulture))
                {
                    return;
                }
                _name = value;
                FirePropertyChanged("Name");
            }
        }

        public List<object> ValueObjects
        {
            get { return _valueObjects; }
        }

        public object ValueObject
        {
            get
            {
                return _valueObject;
            }
            // Raises only ValueObjectChanged with the old and new objects. It leaves the cached
            // Value and DisplayValue strings as they are and raises no PropertyChanged;
            // SetValueObject adds those steps.
            set
            {
                object oldValueObject = _valueObject;
                _valueObject = value;
                ValueObjectChanged?.Invoke(this, Name, oldValueObject, _valueObject);
            }
        }

        public delegate void ValueObjectChangedDelegate(PropertyViewModel pvm, string valueName, object oldValueObject, object newValueObject);
        public event ValueObjectChangedDelegate ValueObjectChanged;

        /// <summary>
        /// Clears both caches first, so the getters re-derive them from the new object when
        /// bindings re-read after the notifications.
        /// </summary>
        public void SetValueObject(object value)
        {
            _displayValue = null;
            _value = null;
            ValueObject = value;
            FirePropertyChanged("ValueObject");
            FirePropertyChanged("Value");
            FirePropertyChanged("DisplayValue");
        }

        public string DisplayValue
        {
            get
            {
                if (_displayValue == null)
                {
                    // With no constraint values, DisplayValue is simply Value.
                    if (_valueObjects.Count == 0)
                    {
                        _displayValue = Value;
                    }
                    else
                    {
                        // Takes the Name of the first constraint whose Value equals _valueObject
                        // by object.Equals, so the boxed types must match: for example,
                        // (1,"Open"),(2,"Closed") with 2 gives "Closed". With no match the result
                        // is "".
                        foreach (IColumnConstraintValue columnConstraintValue in _valueObjects)
                        {
                            if (columnConstraintValue.Value.Equals(_valueObject))
                            {
                                _displayValue = columnConstraintValue.Name;
                                break;
                            }
                        }
                        if (_displayValue == null)
                        {
                            _displayValue = "";
                        }
                    }
                }
                return _displayValue;
            }
        }

        public string Value
        {
            get
            {
                // Formats only on first read after the cache was cleared.
                if (_value == null)
                {
                    _value = GetFormattedStringValue(_valueObject);
                }
                return _value;
            }
            set
            {
                // Stores the text as typed and converts it at once; _displayValue is not cleared
                // here.
                _value = value;
                ValueFieldModified();
            }
        }

        /// <summary>
        /// Checks cases in order: null gives "", and strings pass through. Numbers with no column
        /// schema are formatted in CultureGUI, for example a double-unified 3.5 gives "3.5000" and
        /// integers get no decimals. Booleans become a yes/no text, and everything else goes
        /// through PrintHelper.ObjectToString. Any exception goes to the exception handler and
        /// gives "".
        /// </summary>
        private string GetFormattedStringValue(object value)
        {
            try
            {
                if (value == null)
                {
                    return "";
                }
                string stringValue = value as string;
                if (stringValue != null)
                {
                    return stringValue;
                }
                if (_numericType != NumericType.NA && ColumnSchema == null)
                {
                    // The numeric branch is chosen from the constructor's type code, not from the
                    // runtime type of the value, and the casts below expect the converted object
                    // to match it.
                    object convertedValue = NumericConversionHelper.ConvertToUnifiedType(value, true);
                    if (_numericTypeUnified == NumericTypeUnified.Double)
                    {
                        return ((double)convertedValue).ToString("0.0000", GARDETOR.Global.Core.CultureGUI);
                    }
                    if (_numericTypeUnified == NumericTypeUnified.Int64)
                    {
                        return ((long)convertedValue).ToString("0", GARDETOR.Global.Core.CultureGUI);
                    }
                    if (_numericTypeUnified == NumericTypeUnified.UInt64)
                    {
                        return ((ulong)convertedValue).ToString("0", GARDETOR.Global.Core.CultureGUI);
                    }
                    // Any other unified type ends up in the catch below and gives "".
                    throw new NotSupportedException();
                }
                if (_valueTypeCode.Equals(TypeCodeGI.Boolean))
                {
                    return PrintHelper.BoolToYesNoString((bool)_valueObject);
                }
                return PrintHelper.ObjectToString(_valueObject);
            }
            catch (Exception ex)
            {
                BasicFrame.EH.HandleException(ex);
                return "";
            }
        }

        /// <summary>
        /// Turns the current text into a typed object and reports old and new through
        /// ValueObjectChanged. If conversion throws, _valueObject keeps its old value and no event
        /// is raised.
        /// </summary>
        public void ValueFieldModified()
        {
            try
            {
                object oldValueObject = _valueObject;
                _valueObject = ConvertValueToValueObject(_value);
                ValueObjectChanged?.Invoke(this, Name, oldValueObject, _valueObject);
            }
            catch (Exception e)
            {
                BasicFrameDefault.EH.HandleException(e);
            }
        }

        private object ConvertValueToValueObject(string value)
        {
            object valueObject = null;
            // Null, empty or whitespace text gives a null object.
            if (!String.IsNullOrWhiteSpace(value))
            {
                // Example for an Int32 column: " 42 " gives 42, while "abc" fails to parse and is
                // kept below as the trimmed string "abc". String columns skip parsing entirely.
                if (_valueTypeCode != TypeCodeGI.String && ParseHelper.TryParseToSpecificType(value.Trim(), _valueTypeCode, GARDETOR.Global.Core.CultureGUI, out object parsedValue))
                {
                    valueObject = parsedValue;
                }
                if (valueObject == null)
                {
                    valueObject = _value.Trim();
                }
            }
            return valueObject;
        }

        /// <summary>
        /// True only for schema-based rows whose column is not nullable.
        /// </summary>
        public bool IsMandatory { get; }

        /// <summary>
        /// Passes TypeCodeGI.Empty so the type is inferred from the object's runtime type; a null
        /// object leaves it Empty.
        /// </summary>
        public PropertyViewModel(IBasicFrame basicFrame, string name, object valueObject)
            : this(basicFrame, name, valueObject, TypeCodeGI.Empty, null, null)
        {
        }

        /// <summary>
        /// columnSchema must not be null, because its alias and data type are read before the body
        /// runs.
        /// </summary>
        public PropertyViewModel(IBasicFrame basicFrame, IColumnSchema columnSchema, object valueObject, object validationData)
            : this(basicFrame, columnSchema.ColumnAlias, valueObject, ReflectionManager.GetTypeCode(columnSchema.DataType), columnSchema, validationData)
        {
        }

        private PropertyViewModel(IBasicFrame basicFrame, string name, object valueObject, TypeCodeGI valueTypeCode, IColumnSchema columnSchema, object validationData)
            : base(basicFrame)
        {
            _name = name;
            _valueObject = valueObject;
            ColumnSchema = columnSchema;
            ValidationData = validationData;
            if (ColumnSchema != null)
            {
                IsMandatory = !ColumnSchema.IsNullable;
                IFeatureSketch fs = ValidationData as IFeatureSketch;
                IList columnConstraintList = null;
                // Constraint lookup and the change subscription happen only when validationData is
                // a feature sketch.
                if (fs != null)
                {
                    columnConstraintList = fs.Template.GetColumnConstraints(ColumnSchema.ColumnIdentifier);
                    fs.AttributeValueChanged += FeatureSketch_AttributeValueChanged;
                }
                if (columnConstraintList != null && columnConstraintList.Count > 0)
                {
                    // Only rules that are constraint value collections add values; their values
                    // are appended in rule order, and duplicates are kept.
                    foreach (IValidationRule validationRule in columnConstraintList)
                    {
                        IColumnConstraintValueCollection columnConstraintValueCollection = validationRule as IColumnConstraintValueCollection;
                        if (columnConstraintValueCollection != null)
                        {
                            foreach (IColumnConstraintValue columnConstraintValue in columnConstraintValueCollection.ColumnConstraintValues)
                            {
                                _valueObjects.Add(columnConstraintValue);
                            }
                        }
                    }
                }
                // The row is editable only when the current user's role is at or above the
                // column's write access level.
                IsEnabled = SecurityFactory.CurrentUser.Role >= columnSchema.ValueSecurityAccess.WriteAccess;
                if (_valueObjects.Count > 0)
                {
                    ComboBoxVisibility = Visibility.Visible;
                    TextBoxVisibility = Visibility.Hidden;
                }

            }
            // Type inference happens after the schema block, so schema-based rows keep the type
            // code derived from the column's data type.
            if (valueTypeCode == TypeCodeGI.Empty && valueObject != null)
            {
                Type type = valueObject.GetType();
                valueTypeCode = type.GetTypeCode();
            }
            _valueTypeCode = valueTypeCode;
            // Computed once here; these two values pick the formatting branch in
            // GetFormattedStringValue.
            _numericType = _valueTypeCode.GetNumericType();
            _numericTypeUnified = _numericType.GetNumericTypeUnified();
        }

        /// <summary>
        /// Ignores changes to other columns. It stores the new object and re-formats Value
        /// directly, raising PropertyChanged but not ValueObjectChanged.
        /// </summary>
        private void FeatureSketch_AttributeValueChanged(IFeatureSketch sender, IColumnIdentifier column, object newValue, object oldValue)
        {
            if (ColumnSchema == null || !ColumnSchema.ColumnIdentifier.Equals(column))
            {
                return;
            }
            _valueObject = newValue;
            FirePropertyChanged("ValueObject");
            _value = GetFormattedStringValue(_valueObject);
            FirePropertyChanged("Value");
        }

        public event PropertyViewModelClickedName OnPropertyViewModelClickedName;

        public event PropertyViewModelClickedValue OnPropertyViewModelClickedValue;


        /// <summary>
        /// Both Execute methods pass this row to their event and do nothing when there are no
        /// subscribers.
        /// </summary>
        public void ExecuteName()
        {
            if (OnPropertyViewModelClickedName != null)
            {
                OnPropertyViewModelClickedName(this);
            }
        }

        public void ExecuteValue()
        {
            if (OnPropertyViewModelClickedValue != null)
            {
                OnPropertyViewModelClickedValue(this);
            }
        }
    }
}
