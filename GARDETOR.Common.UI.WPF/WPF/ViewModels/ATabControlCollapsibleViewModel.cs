/*
 * Coordinates a set of collapsible tab pages as one control. Every page added to
 * TabControlElements gets its PropertyChanged hooked, so a page's Collapsed or IsSelected
 * notification reaches this control. The control then copies the page's state on the main thread:
 * collapsing one page collapses all of them, and a newly selected page becomes SelectedItem.
 * SizeIsMaximized is read from and written to the selected page. Header and margin sizes are set
 * through the Set methods and combined with the parent's size into SizeMaximumValue.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class ATabControlCollapsibleViewModel : AViewModelDependencyObject
    {
        #region Attributes

        private ATabPageCollapsibleViewModel _selectedItem = null;
        private bool _collapsed = false;
        private ObservableCollection<ATabPageCollapsibleViewModel> _tabControlElements = new ObservableCollection<ATabPageCollapsibleViewModel>();
        private double _sizeStandardValue = double.NaN;
        private double _sizeMaximumValue = double.NaN;

        #endregion

        #region Constructors

        public ATabControlCollapsibleViewModel()
        {
            this._tabControlElements.CollectionChanged += new NotifyCollectionChangedEventHandler(_tabControlElements_CollectionChanged);
        }

        /// <summary>
        /// Removed pages are unhooked and added pages hooked, using the OldItems and NewItems lists
        /// of each change. A replace supplies both lists.
        /// </summary>
        private void _tabControlElements_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (ATabPageCollapsibleViewModel hhoTabPage in e.OldItems)
                {
                    hhoTabPage.PropertyChanged -= new PropertyChangedEventHandler(Item_PropertyChanged);
                }
            }

            if (e.NewItems != null)
            {
                foreach (ATabPageCollapsibleViewModel hhoTabPageViewModel in e.NewItems)
                {
                    hhoTabPageViewModel.PropertyChanged += new PropertyChangedEventHandler(Item_PropertyChanged);
                }
            }
        }

        #endregion

        #region Properties
        public double SizeHeaderValue { get; private set; } = double.NaN;
        
        public double SizeMarginValue { get; private set; } = double.NaN;

        #endregion

        #region Methods

        #region Private

        private delegate void SetCollapsedDelegate(ATabPageCollapsibleViewModel tabPageViewModel);
        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these two property names are acted on. A page's other notifications are ignored
            // here.
            if (e.PropertyName.Equals("Collapsed"))
            {
                this.SetCollapsed(sender as ATabPageCollapsibleViewModel);
            }

            if (e.PropertyName.Equals("IsSelected"))
            {
                SetSelected(sender as ATabPageCollapsibleViewModel);
            }
        }

        private delegate void SetSelectedDelegate(ATabPageCollapsibleViewModel tabPageViewModel);
        /// <summary>
        /// Marshals to the main thread, like SetCollapsed. Only a page that became selected is
        /// taken as SelectedItem. A page being deselected leaves SelectedItem on it until another
        /// page is selected, and "SelectedItem" is raised either way.
        /// </summary>
        private void SetSelected(ATabPageCollapsibleViewModel tabPageViewModel)
        {
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new SetSelectedDelegate(SetSelected), tabPageViewModel);
                return;
            }

            if (tabPageViewModel.IsSelected)
            {
                this.SelectedItem = tabPageViewModel;
            }
            FirePropertyChanged("SelectedItem");
        }

        #endregion

        public ATabPageCollapsibleViewModel SelectedItem
        {
            get
            {
                return this._selectedItem;
            }
            set
            {
                // The reference comparison keeps repeated assignment silent. "SizeIsMaximized" is
                // raised because that value is read from the selected page and changes with it.
                if (this._selectedItem == value) { return; }

                this._selectedItem = value;
                FirePropertyChanged("SizeIsMaximized");
            }
        }

        /// <summary>
        /// Round trip example: page.SetCollapsed(true) raises "Collapsed", and Item_PropertyChanged
        /// calls this method. Collapsed becomes true and writes true into every page's Collapsed
        /// property. That plain setter raises nothing, so the loop ends there, and "Collapsed" is
        /// then raised for the control.
        /// </summary>
        private void SetCollapsed(ATabPageCollapsibleViewModel tabPageViewModel)
        {
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new SetCollapsedDelegate(SetCollapsed), tabPageViewModel);
                return;
            }

            this.Collapsed = tabPageViewModel.Collapsed;
            FirePropertyChanged("Collapsed");
        }


        public bool Collapsed
        {
            get
            {
                return this._collapsed;
            }
            set
            {
                // The setter raises no notification itself. SetCollapsed raises it after the
                // assignment.
                if (this._collapsed == value) { return; }

                this._collapsed = value;
                foreach (ATabPageCollapsibleViewModel tabPageViewModel in this._tabControlElements)
                {
                    tabPageViewModel.Collapsed = value;
                }
            }
        }

        public ObservableCollection<ATabPageCollapsibleViewModel> TabControlElements
        {
            get
            {
                return this._tabControlElements;
            }
        }

        public double SizeStandardValue
        {
            get
            {
                return this._sizeStandardValue;
            }
            set
            {
                // Equals on doubles treats NaN as equal to NaN, so assigning NaN again stays
                // silent, which the == operator would not.
                if (this._sizeStandardValue.Equals(value))
                {
                    return;
                }
                this._sizeStandardValue = value;
                this.FirePropertyChanged("SizeStandardValue");
            }
        }

        public double SizeMaximumValue
        {
            get
            {
                return this._sizeMaximumValue;
            }
            set
            {
                if (this._sizeMaximumValue.Equals(value))
                {
                    return;
                }
                this._sizeMaximumValue = value;
                this.FirePropertyChanged("SizeMaximumValue");
            }
        }

        /// <summary>
        /// Subtracts the header size, taken as 0 while unset (NaN), and the margin. With a parent
        /// of 600, a header of 30 and a margin of 10, the maximum is 560. An unset margin is not
        /// defaulted and makes the result NaN.
        /// </summary>
        public void SetSizeMaximumValueByParentElementSize(double parentElementSize)
        {
            this.SizeMaximumValue = parentElementSize - (double.IsNaN(this.SizeHeaderValue) ? 0 : this.SizeHeaderValue) - this.SizeMarginValue;
        }

        public bool SizeIsMaximized
        {
            get
            {
                // With no page selected, the control reports that it is not maximized.
                if (this.SelectedItem == null)
                {
                    return false;
                }
                return this.SelectedItem.SizeIsMaximized;
            }
        }



        /// <summary>
        /// Neither size setter raises a notification. The values take effect through the next
        /// SetSizeMaximumValueByParentElementSize call.
        /// </summary>
        public void SetSizeHeaderValue(double value)
        {
            SizeHeaderValue = value;
        }

        public void SetSizeMarginValue(double value)
        {
            SizeMarginValue = value;
        }

        public void SetSizeIsMaximized(bool value)
        {
            // Without a selected page the request is dropped.
            if (SelectedItem == null)
            {
                return;
            }

            SelectedItem.SetSizeIsMaximized(value);
        }

        #endregion

    }
}
