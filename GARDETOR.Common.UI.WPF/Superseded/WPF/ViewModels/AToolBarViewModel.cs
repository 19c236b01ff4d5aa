/*
 * Toolbar view model whose Elements collection drives both its own visibility and a chain of child
 * toolbars. Adding or removing buttons keeps the toolbar enabled only while it has buttons. Each
 * button gets its ToolBar back-reference set and its PropertyChanged hooked. Because
 * HideIfDisabled is set, an empty toolbar is also hidden. Buttons reporting PopUpVisible are
 * tracked in a set: when the first popup opens or the last one closes, PopUpVisible flips and
 * every toolbar down the ChildToolBar chain is disabled or re-enabled to match.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using GARDETOR.Common.Core;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class AToolBarViewModel : AViewModel
    {
        AToolBarViewModel _childToolBar;
        ObservableCollection<AToolBarButtonViewModel> _elements = new ObservableCollection<AToolBarButtonViewModel>();
        /// <summary>
        /// Buttons whose PropertyChanged is hooked. It is used on Reset, when the collection
        /// reports no old items, and also serves as the lock for collection changes.
        /// </summary>
        HashSet<AToolBarButtonViewModel> _hookedToEvent = new HashSet<AToolBarButtonViewModel>();
        bool _popUpVisible;
        /// <summary>
        /// Buttons currently reporting PopUpVisible as true; this toolbar's PopUpVisible is true
        /// while the set is non-empty.
        /// </summary>
        HashSet<object> _popUpVisibleSet = new HashSet<object>();
        public AToolBarViewModel(IBasicFrame basicFrame, AToolBarViewModel childToolBar) : base(basicFrame)
        {
            // IsEnabled starts as true in the base class, so setting it to false here raises the
            // change. Since HideIfDisabled is already true, the toolbar stays hidden until buttons
            // arrive.
            this.HideIfDisabled = true;
            this.IsEnabled = false;
            _childToolBar = childToolBar;
            _elements.CollectionChanged += new NotifyCollectionChangedEventHandler(_elements_CollectionChanged);
        }
        public AToolBarViewModel ChildToolBar { get { return _childToolBar; } }
        public ObservableCollection<AToolBarButtonViewModel> Elements
        {
            get { return _elements; }
        }
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // An empty toolbar can't be enabled: a true value is forced to false, which also
                // hides it through the base setter.
                if (this.Elements.Count == 0)
                {
                    value = false;
                }
                base.IsEnabled = value;
            }
        }

        private void //recursive
        SetEnabledRecursive(bool enabled)
        {
            // Walks the child chain: each child is set and then recurses into its own child,
            // stopping at the first toolbar without one. A child with no elements stays disabled
            // because of the IsEnabled override.
            if (_childToolBar == null)
                return;
            _childToolBar.IsEnabled = enabled;
            _childToolBar.SetEnabledRecursive(enabled);
        }

        private void _elements_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            lock (_hookedToEvent)
            {
                // The enabled state follows the count after the change, before any buttons are
                // hooked or unhooked.
                this.IsEnabled = (sender as ObservableCollection<AToolBarButtonViewModel>).Count > 0;
                switch (e.Action)
                {
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                        CollectionChangedAddButtons(e.NewItems);
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                        CollectionChangedRemoveButtons(e.OldItems);
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                        CollectionChangedRemoveButtons(e.OldItems);
                        CollectionChangedAddButtons(e.NewItems);
                        break;
                    // Move only reorders items, so the hooks stay as they are.
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                        // Reset, as raised by Clear, carries no old items, so every button in the
                        // hooked set is unhooked instead.
                        CollectionChangedRemoveButtons(_hookedToEvent);
                        break;
                }
            }
        }
        private void CollectionChangedAddButtons(System.Collections.IEnumerable buttons)
        {
            // A button may belong to only one toolbar; a button whose ToolBar is already set
            // causes an ArgumentException.
            foreach (AToolBarButtonViewModel button in buttons)
            {
                if (button.ToolBar != null)
                    throw new ArgumentException("Tried to add ToolBarButton to ToolBar, but it has already a Parent.");
                button.ToolBar = this;
                button.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Buttons_PropertyChanged);
                _hookedToEvent.Add(button);
            }
        }
        private void CollectionChangedRemoveButtons(System.Collections.IEnumerable buttons)
        {
            // Removals from _hookedToEvent wait for a second loop because, on Reset, the set being
            // iterated is _hookedToEvent itself.
            IList<AToolBarButtonViewModel> removed = new List<AToolBarButtonViewModel>();
            foreach (AToolBarButtonViewModel button in buttons)
            {
                button.ToolBar = null;
                button.PropertyChanged -= Buttons_PropertyChanged;
                // A removed button's open popup no longer counts, so the UpdatePopUpVisibility
                // call below may flip PopUpVisible back to false.
                _popUpVisibleSet.Remove(button);
                removed.Add(button);
            }
            foreach (AToolBarButtonViewModel button in removed)
            {
                _hookedToEvent.Remove(button);
            }
            UpdatePopUpVisibility();
        }
        private void Buttons_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only PopUpVisible changes matter here; the sender is always one of the hooked
            // buttons.
            if (!e.PropertyName.Equals("PopUpVisible"))
                return;
            if ((sender as AToolBarButtonViewModel).PopUpVisible)
            {
                _popUpVisibleSet.Add(sender);
            }
            else
            {
                _popUpVisibleSet.Remove(sender);
            }
            UpdatePopUpVisibility();
        }
        private void UpdatePopUpVisibility()
        {
            // Two open popups give a count of 2; closing one leaves 1, which changes nothing. Only
            // the transitions from 0 to 1 and from 1 to 0 flip the state, toggle the child chain
            // and notify.
            bool newPopUpVisible = _popUpVisibleSet.Count > 0;
            if (_popUpVisible == newPopUpVisible)
                return;
            _popUpVisible = newPopUpVisible;
            this.SetEnabledRecursive(!this.PopUpVisible);
            this.FirePropertyChanged("PopUpVisible");
        }
        public bool PopUpVisible
        {
            get
            {
                return _popUpVisible;
            }
        }
    }
}
