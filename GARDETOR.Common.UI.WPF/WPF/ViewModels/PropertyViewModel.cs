/*
 * Shows one named value as a label and, when built from a column schema, makes it editable. For an
 * editable value, the constructor picks exactly one edit mode from the column's domain and data
 * type: combined domain values, domain list, bool-mapped domain, date picker or text box.
 * ValueObject converts between the stored value and that mode's form. DisplayValue is a cached
 * string that is cleared whenever the value changes. For a feature sketch, the view model follows
 * the sketch's attribute changes for its own column. Validation runs the column's rule set against
 * either the raw value or the display text.
 */
using System;
using System.Collections.Generic;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Conversion;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;
using GARDETOR.Common.Core.Print;
using GARDETOR.Common.Core.Reflection;
using GARDETOR.Common.Database;
using GARDETOR.Common.Database.Data.Domain;
using GARDETOR.Common.Database.Data.Validation;
using GARDETOR.Common.Database.Schema;
using GARDETOR.Common.GIS.Cartography;
using GARDETOR.Common.UI.ViewModels;

namespace GARDETOR.Common.UI.WPF.ViewModels
{    
    public class PropertyViewModel : ALabelViewModel, IValidatable
    {
        #region Fields

        private TypeCodeGI _valueTypeCode;        
        private NumericType _numericType;
        private NumericTypeUnified _numericTypeUnified;

        private IPrintFormatInformation _formatInfo;

        private IColumnDomain _columnDomain;
        /// <summary>
        /// True only when the view model was built from a column schema; all editing, domain and
        /// validation setup depends on it.
        /// </summary>
        private bool _isEditable;
        /// <summary>
        /// Set when this view model raises ValueObjectChanged, so that the next attribute change
        /// from the sketch is skipped once.
        /// </summary>
        private bool _isCallFromGUI;
        private ColumnDomainValueListBoolAdapter _boolAdapter;

        private string _valueEditTextBox;
        private object _valueObject;
        private string _displayValue;
        #endregion

        #region Konstruktoren

        /// <summary>
        /// Display-only constructor: no schema, so the value is not editable and its type code
        /// comes from the value's runtime type.
        /// </summary>
        public PropertyViewModel(IBasicFrame basicFrame, IPrintFormatInformation formatInfo, string name, object valueObject) 
            : this(basicFrame, formatInfo, name, valueObject, TypeCodeGI.Null, null, null)
        {
            
        }

        /// <summary>
        /// Editable constructor: the label is the column alias and the type code comes from the
        /// column's data type.
        /// </summary>
        public PropertyViewModel(IBasicFrame basicFrame, IPrintFormatInformation formatInfo, IColumnSchema columnSchema, object valueObject, object validationData) 
            : this(basicFrame, formatInfo, columnSchema.ColumnAlias, valueObject, Global.Core.Reflection.ReflectionManager.GetTypeCode(columnSchema.DataType), columnSchema, validationData)
        {
        }

        private PropertyViewModel(IBasicFrame basicFrame, IPrintFormatInformation formatInfo, string name, object valueObject,
            TypeCodeGI valueTypeCode, IColumnSchema columnSchema, object validationData) 
            : base(basicFrame)
        {
            _formatInfo = formatInfo;
            this._name = name;
            // The value is stored before any setup below, because the combined-domain pop-up built
            // during setup reads ValueObjectRaw.
            this._valueObject = valueObject;
            this._validationData = validationData;

            this.ColumnSchema = columnSchema;
            this._isEditable = columnSchema != null;            

            IDataRow validationRow = this._validationData as IDataRow;
            if(validationRow != null)
            {
                // A domain is looked up only when the validation data is a data row; it is read
                // from the row's template for this column.
                this._columnDomain = validationRow.Template.GetDomain(this.ColumnSchema.ColumnIdentifier);
            }

            if (this._isEditable)
            {
                this.IsMandatory = !this.ColumnSchema.IsNullable;
                // Editing is enabled only when the current user's role, as a number, is at least
                // the column's write access level.
                this.IsEnabled = (int)Global.Core.Security.SecurityManagerApplication.CurrentUser.Role >= (int)columnSchema.ValueSecurityAccess.WriteAccess;

                IFeatureSketch attributeFeature = validationData as IFeatureSketch;
                if (attributeFeature != null)
                {
                    // A feature sketch can supply its own rule set for the column. Subscribing to
                    // its attribute changes keeps this view model in step with edits made
                    // elsewhere.
                    this._validationRuleSet = attributeFeature.Template.GetValidationRuleSetColumn(columnSchema.ColumnIdentifier);
                    attributeFeature.AttributeValueChanged += this.FeatureSketch_AttributeValueChanged;
                }

                if (this._validationRuleSet == null)
                {
                    //Erstelle ValidationRuleSet an Hand des ColumnSchemas --> column hat keine ValidationRuleSet am Row
                    this._validationRuleSet = new ValidationRuleSetColumn(this.ColumnSchema, (this.ColumnSchema as IColumnSchemaEdit).ValidationRules);
                }

                bool isDomainValue = false;
                bool isDomainCombinableValue = false;
                bool isBoolMapableValue = false;
                bool isDateTimeValue = false;

                if (this._columnDomain != null)
                {
                    IColumnDomainValueList valueList = this._columnDomain as IColumnDomainValueList;
                    if (valueList != null)
                    {
                        isDomainValue = true;
                        // The adapter is built for every value-list domain, and CanMapToBool
                        // decides whether the list is edited as a bool instead.
                        this._boolAdapter = new ColumnDomainValueListBoolAdapter(valueList, true);
                        isBoolMapableValue = this._boolAdapter.CanMapToBool;

                        foreach (IColumnDomainValue value in valueList.DomainValues)
                        {
                            this._valueObjectDomainValues.Add(value);
                        }
                    }
                    IColumnDomainValueCombination valueCombination = this._columnDomain as IColumnDomainValueCombination;
                    if (valueCombination != null)
                    {
                        isDomainCombinableValue = true;
                        this.InitDomainValueCombinable(valueCombination);
                    }
                }

                if (!isDomainValue && !isDomainCombinableValue)
                {
                    // A date picker is chosen only for a column with no domain whose data type is
                    // exactly DateTime.
                    isDateTimeValue = this.ColumnSchema.DataType.Equals(typeof(DateTime));
                }

                // The edit text starts as the display text. It is read before the edit mode is
                // set, so the text-box branch of DisplayValue is not taken and the cached text
                // comes from the domain or the formatted value.
                this._valueEditTextBox = this.DisplayValue;
                this.UpdateVisiblityValues(isDomainCombinableValue, isDomainValue, isBoolMapableValue, isDateTimeValue);
            }
            // Without an explicit type code, it is taken from the runtime type of the initial
            // value; a null value keeps Null.
            if (valueTypeCode == TypeCodeGI.Null && valueObject != null)
            {
                Type type = valueObject.GetType();
                valueTypeCode = Global.Core.Reflection.ReflectionManager.GetTypeCode(type);
            }

            this._valueTypeCode = valueTypeCode;
            // The numeric type decides in GetFormattedStringValue whether an editable number is
            // printed with plain ToString.
            this._numericType = Global.Core.Reflection.ReflectionManager.GetNumericType(this._valueTypeCode);
            this._numericTypeUnified = Global.Core.Reflection.ReflectionManager.GetNumericTypeUnified(this._numericType);            
        }

        #endregion

        #region Notify
        public event PropertyViewModelClickedName OnPropertyViewModelClickedName;

        public event PropertyViewModelClickedValue OnPropertyViewModelClickedValue;

        public void ExecuteName()
        {
            this.OnPropertyViewModelClickedName?.Invoke(this);
        }
        public void ExecuteValue()
        {
            this.OnPropertyViewModelClickedValue?.Invoke(this);
        }

        #endregion

        #region Properties

        public IColumnSchema ColumnSchema { get; }

        private string _name = "";
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                // The name is compared with the current culture, and PropertyChanged is raised
                // only when it differs.
                if (this._name.Equals(value, StringComparison.CurrentCulture))
                    return;

                this._name = value;
                this.FirePropertyChanged("Name");
            }
        }

        #region Werte

        /// <summary>
        /// Holds the selectable domain values of a value-list domain and of a combined domain,
        /// exposed to the view as ValueObjects.
        /// </summary>
        private List<object> _valueObjectDomainValues = new List<object>();
        /// <summary>
        /// Takes in attribute changes made on the feature sketch outside this view model.
        /// </summary>
        private void FeatureSketch_AttributeValueChanged(IFeatureSketch sender, IColumnIdentifier column, object newValue, object oldValue)
        {
            // The first notification after this view model raised ValueObjectChanged is ignored
            // and the flag cleared.
            if (this._isCallFromGUI)
            {
                this._isCallFromGUI = false;
                return;
            }

            // Changes to other columns, or to the value already held, are ignored.
            if (!this._isEditable || !this.ColumnSchema.ColumnIdentifier.Equals(column))
                return;

            if (CompareHelper.CompareUsingEqualsConsideringNull(this._valueObject, newValue))
                return;

            this._valueObject = newValue;

            // The edit text is cleared before DisplayValue is read, so that in text-box mode the
            // new value is formatted rather than the old text being returned.
            this._displayValue = null;
            this._valueEditTextBox = null;
            this._valueEditTextBox = this.DisplayValue;

            this.FirePropertyChanged(nameof(this.ValueObject));
            this.FirePropertyChanged(nameof(this.DisplayValue));
        }

        public List<object> ValueObjects
        {
            get
            {
                return this._valueObjectDomainValues;
            }
        }

        /// <summary>
        /// Used by the combined-domain pop-up. It always raises both notifications, even when the
        /// setter found the value unchanged.
        /// </summary>
        public void SetValueObject(object value)
        {
            this.ValueObject = value;            
            this.FirePropertyChanged(nameof(this.ValueObject));
            this.FirePropertyChanged(nameof(this.DisplayValue));
        }

        public object ValueObjectRaw
        {
            get
            {
                return this._valueObject;
            }
        }
        /// <summary>
        /// The getter returns the form that the active edit control binds to. In bool mode that is
        /// a nullable bool from the adapter; in combined mode it is the domain's string; in
        /// text-box mode it is the typed text. Otherwise it is the stored value.
        /// </summary>
        public object ValueObject
        {
            get
            {
                if (this.EditDomainValueBoolActive)
                {
                    return this._boolAdapter.GetBoolValue(this._valueObject);
                }
                if (this.EditDomainValueCombinableActive)
                {
                    return this._columnDomain.GetStringRepresentation(this._valueObject, this._formatInfo);
                }
                if (this.EditTextBoxActive)
                {
                    return this._valueEditTextBox;
                }
                return this._valueObject;
            }
            set
            {
                // In bool mode the incoming value is cast to bool? and turned back into the
                // matching domain value.
                if (this.EditDomainValueBoolActive)
                {
                    value = this._boolAdapter.GetDomainValue((bool?)value);
                }

                if (this.EditTextBoxActive)
                {
                    // The typed text is kept as-is for display, while the stored value becomes its
                    // parsed form.
                    this._valueEditTextBox = value as string;
                    value = this.ConvertValueToValueObject(this._valueEditTextBox);
                }


                object oldValue = this._valueObject;

                // The display cache is cleared before the comparison, so even an unchanged value
                // has its display text rebuilt.
                this._displayValue = null;

                this._valueObject = value;

                if (CompareHelper.CompareUsingEqualsConsideringNull(oldValue, this._valueObject))
                    return;

                // The flag is set just before the event, so that the sketch's echo of this change
                // is skipped in FeatureSketch_AttributeValueChanged.
                this._isCallFromGUI = true;
                this.ValueObjectChanged?.Invoke(this, this.Name, oldValue, this._valueObject);
            }
        }

        /// <summary>
        /// Blank text becomes null. Other text is parsed with the format culture to the property's
        /// type code, except for string types. If parsing fails, the text itself is kept; for
        /// example, for a numeric column "12" becomes a number, while "x12" stays the string "x12".
        /// </summary>
        private object ConvertValueToValueObject(string value)
        {
            object valueObject = null;
            if (!string.IsNullOrWhiteSpace(value))
            {
                object valueTest;
                if (this._valueTypeCode != TypeCodeGI.String && ParseHelper.TryParseToSpecificType(value, this._valueTypeCode, this._formatInfo.CultureInfo, out valueTest))
                {
                    valueObject = valueTest;
                }

                if (valueObject == null)
                {
                    //Bei allen Typen die nicht konvertiert werden können, ist der herauskommende Value ein String und wird als "Key" hergenommen
                    valueObject = value;
                }
            }
            return valueObject;
        }
        #endregion

        #region Integration mit UI

        /// <summary>
        /// The text is built only when the cache is null. A domain's string representation comes
        /// first, then the typed text in text-box mode, and then the formatted value. A null result
        /// falls back to the edit text and finally to "".
        /// </summary>
        public string DisplayValue
        {
            get
            {
                if(this._displayValue == null)
                {
                    if(this._columnDomain != null)
                    {
                        this._displayValue = this._columnDomain.GetStringRepresentation(this._valueObject, this._formatInfo);
                    }
                    else if(this.EditTextBoxActive && this._valueEditTextBox != null)
                    {
                        this._displayValue = this._valueEditTextBox;
                    }
                    else
                    {
                        this._displayValue = this.GetFormattedStringValue(this._valueObject);
                    }

                    if (this._displayValue == null)
                    {
                        if (this._valueEditTextBox != null)
                        {
                            this._displayValue = this._valueEditTextBox;
                        }
                        else
                        {
                            this._displayValue = "";
                        }
                    }
                }
                return this._displayValue;
            }
        }

        /// <summary>
        /// Null gives "" and strings pass through unchanged. Any exception is handed to the frame's
        /// exception handler and gives "", so DisplayValue never fails on formatting.
        /// </summary>
        private string GetFormattedStringValue(object value)
        {
            try
            {
                if (value == null)
                    return "";

                string valueString = value as string;
                if (valueString != null)
                    return valueString;

                if(this._isEditable)
                {
                    // Numbers of an editable property use plain ToString rather than the print
                    // formatting.
                    if(this._numericType != NumericType.InvalidValue)
                    {
                        return value.ToString();
                    }
                }
                return PrintHelper.ObjectToString(value, this._formatInfo);
            }
            catch (Exception ex)
            {
                this.BasicFrame.EH.HandleException(ex);
                return "";
            }
        }

        public delegate void ValueObjectChangedDelegate(PropertyViewModel pvm, string valueName, object oldValueObject, object newValueObject);
        public event ValueObjectChangedDelegate ValueObjectChanged;

        #region Editable

        /// <summary>
        /// Clears every mode, then sets exactly one, in this order: combined domain, value list
        /// that cannot map to bool, bool-mapped list, date, text box. The three domain modes also
        /// mark the value as managed content, which Validate uses to pick what to check.
        /// </summary>
        private void UpdateVisiblityValues(bool isDomainCombinableValue, bool isDomainValue, bool isBoolMapableValue, bool isDateTimeValue)
        {
            this.EditDomainValueCombinableActive = false;
            this.EditDomainValueBoolActive = false;
            this.EditDomainValueListActive = false;
            this.EditDatePickerActive = false;
            this.EditTextBoxActive = false;

            this.EditValueIsManagedContent = false;

            if (isDomainCombinableValue)
            {
                this.EditDomainValueCombinableActive = true;
                this.EditValueIsManagedContent = true;
                return;
            }

            if (isDomainValue && !isBoolMapableValue)
            {
                this.EditDomainValueListActive = true;
                this.EditValueIsManagedContent = true;
                return;
            }

            if (isBoolMapableValue)
            {
                this.EditDomainValueBoolActive = true;
                this.EditValueIsManagedContent = true;
                return;
            }

            if (isDateTimeValue)
            {
                this.EditDatePickerActive = true;
                return;
            }

            this.EditTextBoxActive = true;
        }
        public bool EditValueIsManagedContent { get; private set; }
        public bool EditDomainValueCombinableActive { get; private set; }
        public bool EditDomainValueListActive { get; private set; }
        public bool EditDomainValueBoolActive { get; private set; }
        public bool EditTextBoxActive { get; private set; }
        public bool EditDatePickerActive { get; private set; }

        #endregion
        
        #endregion
        
        #region IMandatory

        public bool IsMandatory { get; }

        #endregion

        #region IValidatable

        private object _validationData { get; }
        private IValidationRuleSet _validationRuleSet { get; }

        public IValidationResult Validate()
        {
            throw new NotImplementedException("Zum validieren Culture übergeben (falls gar nicht mgl. kann hier Global.Core.CultureGUI verwendet werden.");
        }
        /// <summary>
        /// Managed content is validated as the raw stored value, and free input as its display
        /// text. Rules run in order and stop at the first failure, whose result is returned. With
        /// no rules, or when all pass, a fresh valid result for the rule set is returned.
        /// </summary>
        public IValidationResult Validate(System.Globalization.CultureInfo cultureInfo)
        {
            IValidationResult result = null;

            object valueToBeValidated = null;
            if (this.EditValueIsManagedContent)
            {
                valueToBeValidated = this.ValueObjectRaw;
            }
            else
            {
                valueToBeValidated = this.DisplayValue;
            }
            
            foreach (IValidationRule validationRule in this._validationRuleSet.ValidationRules)
            {
                result = validationRule.Validate(valueToBeValidated, this._validationData, cultureInfo);
                if (!result.IsValid)
                    break;
            }

            if (result == null || result.IsValid)
                return Global.Core.Data.ValidationFactory.CreateValidationResultValid(this._validationRuleSet);

            return result;
        }
        
        #endregion

        #region DomainValueCombinable

        private class LabelDomainValueCombinableRepresentationEditViewModel : ALabelViewModel
        {
            public LabelDomainValueCombinableRepresentationEditViewModel(IBasicFrame basicFrame)
                : base(basicFrame)
            {
                this.LabelText = "\uE914";
            }
        }
        /// <summary>
        /// Button that opens the pop-up for a combined domain value. The pop-up is created once, in
        /// the constructor, from the property's value at that time.
        /// </summary>
        private class ButtonDomainValueCombinableRepresentationEditViewModel : AButtonViewModel, IPopUpViewModelProviderViewModel
        {
            #region PopUpIsVisible

            public IProperty<bool> PopUpIsVisible { get; set; } = Global.Core.Data.PropertySetFactory.CreateProperty(nameof(PopUpIsVisible), false, "");

            #endregion

            private PropertyViewModel _propertyViewModel;
            private DomainValueCombinablePopUpViewModel _popUpViewModel;

            public ButtonDomainValueCombinableRepresentationEditViewModel(IBasicFrame basicFrame, PropertyViewModel propertyViewModel) : base(basicFrame)
            {
                this.LabelText = "";
                this._propertyViewModel = propertyViewModel;

                this.PopUpIsVisible.ValueChanged += PopUpIsVisible_ValueChanged;

                IColumnDomainValueCombination columnDomainValueCombination = this._propertyViewModel._columnDomain as IColumnDomainValueCombination;
                
                this._popUpViewModel = new DomainValueCombinablePopUpViewModel(this.BasicFrame, columnDomainValueCombination, this._propertyViewModel);
            }

            protected override void ExecuteInternal(ExecuteInternalEventArgs e)
            {
                // When the pop-up is already open it is set to false and then true, so listeners
                // see it close and open again rather than get no change.
                if (this.PopUpIsVisible.Value)
                {
                    this.PopUpIsVisible.Value = false;
                }

                this.PopUpIsVisible.Value = true;
            }

            public object PopUpViewModel
            {
                get
                {
                    return this._popUpViewModel;
                }
            }

            public event PopUpViewModelProviderPopUpIsVisibleChanged PopUpIsVisibleChanged;

            /// <summary>
            /// Forwards every change of PopUpIsVisible to the pop-up host through
            /// PopUpIsVisibleChanged.
            /// </summary>
            private void PopUpIsVisible_ValueChanged(IProperty<bool> property, bool newValue, bool oldValue)
            {
                this.PopUpIsVisibleChanged?.Invoke(this, newValue);
            }
        }

        public ALabelViewModel LabelDomainValueCombinableRepresentationEdit { get; private set; }
        public AButtonViewModel ButtonDomainValueCombinableRepresentationEdit { get; private set; }

        /// <summary>
        /// Called from the constructor once the domain is known to be a combination; creating the
        /// button also builds the pop-up from the current value.
        /// </summary>
        private void InitDomainValueCombinable(IColumnDomainValueCombination valueCombination)
        {
            foreach (IColumnDomainValue value in valueCombination.DomainValues)
            {
                this._valueObjectDomainValues.Add(value);
            }

            this.LabelDomainValueCombinableRepresentationEdit = new LabelDomainValueCombinableRepresentationEditViewModel(this.BasicFrame);
            this.ButtonDomainValueCombinableRepresentationEdit = new ButtonDomainValueCombinableRepresentationEditViewModel(this.BasicFrame, this);
        }

        #endregion

        #endregion
    }
}
