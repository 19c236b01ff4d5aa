/*
 * Drives a pop-up that edits a combined domain value, a single string made of several domain
 * values joined by the domain's separator. The constructor splits the owning PropertyViewModel's
 * current raw string into entries. Each add or remove changes CurrentValueDomainElements on the
 * main thread and rebuilds the joined string. That string is then written back through
 * PropertyViewModel.SetValueObject. Each entry reports its own remove button back to this class
 * through an event, and this class unsubscribes when it drops the entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Database.Data.Domain;
using GARDETOR.Common.UI.ViewModels;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class DomainValueCombinablePopUpViewModel : APopUpViewModel
    {
        #region Fields

        private PropertyViewModel _propertyViewModel;
        private IColumnDomainValueCombination _columnDomainValueCombination;

        #endregion

        public DomainValueCombinablePopUpViewModel(IBasicFrame basicFrame, IColumnDomainValueCombination columnDomainValueCombination, 
            PropertyViewModel propertyViewModel)
            : base(basicFrame)
        {
            this.ButtonAddValue = new ButtonAddValueViewModel(this.BasicFrame);
            (this.ButtonAddValue as ButtonAddValueViewModel).AddValue += ButtonAddValue_AddValue;

            this._propertyViewModel = propertyViewModel;
            this._columnDomainValueCombination = columnDomainValueCombination;

            // The raw value is read as a string; a non-string raw value becomes null here, and the
            // domain decides what list that gives.
            IList currentValues = this._columnDomainValueCombination.GetDomainValueList(this._propertyViewModel.ValueObjectRaw as string);

            // This is the full list the user can pick from, as opposed to the values already in
            // the combination.
            AvailableDomainValues = columnDomainValueCombination.DomainValues;

            foreach (IColumnDomainValue value in currentValues)
            {
                ColumnDomainValueEntryViewModel vEntry = new ColumnDomainValueEntryViewModel(this.BasicFrame, value);
                vEntry.RemoveValue += Entry_RemoveValue;
                this.CurrentValueDomainElements.Add(vEntry);
            }

            // Writes the combination back at once, so the property holds the joined form of the
            // values that were parsed.
            this.RefreshObjectValue();
        }

        public ObservableCollection<ColumnDomainValueEntryViewModel> CurrentValueDomainElements { get; } = new ObservableCollection<ColumnDomainValueEntryViewModel>();
        public IList AvailableDomainValues { get;  }

        private void Entry_RemoveValue(ColumnDomainValueEntryViewModel columnDomainValueEntry)
        {
            this.RemoveValue(columnDomainValueEntry);
        }
        
        private delegate void RemoveValueDelegate(ColumnDomainValueEntryViewModel columnDomainValueEntry);
        /// <summary>
        /// Changes to the collection are marshalled to the main thread, since it is bound to the
        /// view. Invoke waits while the same method runs there; that call does the work, and this
        /// one then returns without repeating it.
        /// </summary>
        private void RemoveValue(ColumnDomainValueEntryViewModel columnDomainValueEntry)
        {
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new RemoveValueDelegate(this.RemoveValue), columnDomainValueEntry);
                return;
            }

            // Unsubscribing stops the entry from calling back into this pop-up after it has left
            // the list.
            columnDomainValueEntry.RemoveValue -= this.Entry_RemoveValue;
            this.CurrentValueDomainElements.Remove(columnDomainValueEntry);

            this.RefreshObjectValue();
        }

        /// <summary>
        /// Set by the view to the value picked in AvailableDomainValues; the add button reads it
        /// only when clicked.
        /// </summary>
        public IColumnDomainValue ValueObjectToAdd { get; set; }

        private void ButtonAddValue_AddValue(object sender, EventArgs e)
        {
            this.AddValue();
        }

        private delegate void AddValueDelegate();
        /// <summary>
        /// Same main-thread marshalling as RemoveValue. Nothing is added when no value is picked or
        /// when an entry already equals the picked value, so the combination holds no duplicates.
        /// </summary>
        private void AddValue()
        {
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new AddValueDelegate(this.AddValue));
                return;
            }

            if (ValueObjectToAdd == null)
                return;

            foreach (ColumnDomainValueEntryViewModel entry in this.CurrentValueDomainElements)
            {
                if (entry.ColumnDomainValue.Equals(this.ValueObjectToAdd))
                    return;
            }

            ColumnDomainValueEntryViewModel entryToAdd = new ColumnDomainValueEntryViewModel(this.BasicFrame, this.ValueObjectToAdd);
            entryToAdd.RemoveValue += Entry_RemoveValue;
            this.CurrentValueDomainElements.Add(entryToAdd);

            this.RefreshObjectValue();
        }

        /// <summary>
        /// Joins the entries' string values in list order. For example, entries "A" and "B" with
        /// separator ";" give "A;B". While the result is still empty, the next value starts the
        /// string anew, so empty leading values add no separator.
        /// </summary>
        private void RefreshObjectValue()
        {
            string newObjectValue = "";
            foreach (ColumnDomainValueEntryViewModel entry in this.CurrentValueDomainElements)
            {
                if (newObjectValue == "")
                {
                    newObjectValue = (entry.ColumnDomainValue as IProperty).Value as string ?? "";
                }
                else
                {
                    // A later value that is not a string formats as empty, which can leave a
                    // separator at the end, for example "A;".
                    newObjectValue = string.Format("{0}{1}{2}", newObjectValue, this._columnDomainValueCombination.Separator, (entry.ColumnDomainValue as IProperty).Value as string);
                }
            }

            this.SetValueObject(newObjectValue);
        }

        /// <summary>
        /// Strips at most one separator from the start and one from the end. For example, "A;"
        /// becomes "A" before the value is handed to the property.
        /// </summary>
        private void SetValueObject(string value)
        {
            if(value.StartsWith(this._columnDomainValueCombination.Separator))
            {
                value = value.Remove(0, this._columnDomainValueCombination.Separator.Length);
            }
            if (value.EndsWith(this._columnDomainValueCombination.Separator))
            {
                value = value.Remove(value.Length - this._columnDomainValueCombination.Separator.Length, this._columnDomainValueCombination.Separator.Length);
            }

            this._propertyViewModel.SetValueObject(value);
        }

        public AButtonViewModel ButtonAddValue { get; }
        
        /// <summary>
        /// Button whose click raises AddValue, which the pop-up handles by adding ValueObjectToAdd.
        /// </summary>
        private class ButtonAddValueViewModel : AButtonViewModel
        {
            public ButtonAddValueViewModel(IBasicFrame basicFrame)
                : base(basicFrame)
            {
                this.LabelText = "\uE954";
            }

            public event EventHandler AddValue;

            protected override void ExecuteInternal(AButtonViewModel.ExecuteInternalEventArgs e)
            {
                this.AddValue?.Invoke(null, null);
            }
        }

        #region ColumnDomainValueEntryViewModel

        /// <summary>
        /// One row of the pop-up, showing a domain value's name and a button to remove it. The
        /// button click is turned into RemoveValue, which carries this entry so the pop-up knows
        /// which element to drop.
        /// </summary>
        public class ColumnDomainValueEntryViewModel : AViewModel
        {
            public ColumnDomainValueEntryViewModel(IBasicFrame basicFrame, IColumnDomainValue columnDomainValue)
                : base(basicFrame)
            {
                this.LabelValueName = new LabelValueNameViewModel(basicFrame, columnDomainValue);
                this.ButtonRemoveValue = new ButtonRemoveValueViewModel(basicFrame);

                (this.ButtonRemoveValue as ButtonRemoveValueViewModel).RemoveValue += ButtonRemoveValue_RemoveValue;

                this.ColumnDomainValue = columnDomainValue;
            }

            public IColumnDomainValue ColumnDomainValue { get; }

            private void ButtonRemoveValue_RemoveValue(object sender, EventArgs e)
            {
                this.RemoveValue?.Invoke(this);
            }

            public delegate void RemoveDelegate(ColumnDomainValueEntryViewModel columnDomainValueEntry);
            public event RemoveDelegate RemoveValue;

            public AButtonViewModel ButtonRemoveValue { get; }
            public ALabelViewModel LabelValueName { get; }

            private class ButtonRemoveValueViewModel : AButtonViewModel
            {
                public ButtonRemoveValueViewModel(IBasicFrame basicFrame) : base(basicFrame)
                {
                    this.LabelText = "\uE907";
                }

                public event EventHandler RemoveValue;

                protected override void ExecuteInternal(AButtonViewModel.ExecuteInternalEventArgs e)
                {
                    this.RemoveValue?.Invoke(null, null);
                }
            }

            private class LabelValueNameViewModel : ALabelViewModel
            {
                public LabelValueNameViewModel(IBasicFrame basicFrame, IColumnDomainValue columnDomainValue) : base(basicFrame)
                {
                    this.LabelText = columnDomainValue.Name;
                }
            }
        }

        #endregion
    }
}
