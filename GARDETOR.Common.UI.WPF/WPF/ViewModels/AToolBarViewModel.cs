/*
 * Toolbar view model that owns a list of toolbar buttons and an optional child toolbar. Changes to
 * Elements are handled under a lock: each added button gets its ToolBar back-reference and, if it
 * provides a pop-up, a visibility subscription; removed buttons are unhooked again. Buttons whose
 * pop-up is open are collected in a set. While the set is non-empty PopUpVisible is true, and the
 * whole chain of child toolbars is disabled until every pop-up has closed. The toolbar disables
 * itself whenever it has no elements.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using GARDETOR.Common.Core;
using GARDETOR.Common.UI.ViewModels;

#endregion

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class AToolBarViewModel : AViewModel
    {
        AToolBarViewModel _childToolBar;
        ObservableCollection<AToolBarButtonViewModel> _elements = new ObservableCollection<AToolBarButtonViewModel>();
        /// <summary>
        /// Buttons currently owned and subscribed to by this toolbar; it also serves as the lock
        /// object for collection changes and lists what to unhook on a reset.
        /// </summary>
        HashSet<AToolBarButtonViewModel> _hookedToEvent = new HashSet<AToolBarButtonViewModel>();
        bool _popUpVisible = false;
        /// <summary>
        /// Pop-up providers whose pop-up is currently visible; a set, so repeated visible
        /// notifications from one button count once.
        /// </summary>
        HashSet<Object> _popUpVisibleSet = new HashSet<Object>();


        public AToolBarViewModel(IBasicFrame basicFrame, AToolBarViewModel childToolBar) : base(basicFrame)
        {
            HideIfDisabled = true;
            IsEnabled = false;
            _childToolBar = childToolBar;
            _elements.CollectionChanged += _elements_CollectionChanged;
        }


        public AToolBarViewModel ChildToolBar
        {
            get { return _childToolBar; }
        }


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
                // An empty toolbar is forced to disabled whatever value is assigned, so it stays
                // hidden through HideIfDisabled.
                if (Elements.Count == 0)
                {
                    value = false;
                }

                base.IsEnabled = value;
            }
        }


        /// <summary>
        /// Applies the state to the child, its child and so on, but never to this toolbar itself;
        /// the child's IsEnabled override still keeps an empty child disabled.
        /// </summary>
        void SetEnabledRecursive(bool enabled)
        {
            if (_childToolBar == null)
            {
                return;
            }
            _childToolBar.IsEnabled = enabled;
            _childToolBar.SetEnabledRecursive(enabled);
        }


        void _elements_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            lock (_hookedToEvent)
            {
                // Enabled state follows whether the collection has any elements after the change.
                IsEnabled = (sender as ObservableCollection<AToolBarButtonViewModel>).Count > 0;
                switch (e.Action)
                {
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                        CollectionChangedAddButtons(e.NewItems);
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                        CollectionChangedRemoveButtons(e.OldItems);
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                        CollectionChangedRemoveButtons(e.OldItems);
                        CollectionChangedAddButtons(e.NewItems);
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                        // A reset does not list the old items, so the set of hooked buttons stands
                        // in for everything that was in the collection.
                        CollectionChangedRemoveButtons(_hookedToEvent);
                        break;
                    default:
                        break;
                }
            }
        }


        void CollectionChangedAddButtons(IEnumerable buttons)
        {
            foreach (AToolBarButtonViewModel controlBoxButton in buttons)
            {
                if (controlBoxButton.ToolBar != null)
                {
                    // A button can belong to only one toolbar; buttons already processed in the
                    // same batch stay hooked when this throws.
                    throw new ArgumentException("Tried to add ToolBarButton to ToolBar, but it has already a Parent.");
                }

                controlBoxButton.ToolBar = this;

                IPopUpViewModelProviderViewModel popUpViewModelProvider = controlBoxButton as IPopUpViewModelProviderViewModel;
                if (popUpViewModelProvider != null)
                {
                    popUpViewModelProvider.PopUpIsVisibleChanged += PopUpViewModelProvider_PopUpIsVisibleChanged;
                }

                _hookedToEvent.Add(controlBoxButton);
            }
        }


        void PopUpViewModelProvider_PopUpIsVisibleChanged(IPopUpViewModelProviderViewModel sender, bool isVisible)
        {
            // Reads the provider's current visibility from the sender and ignores the isVisible
            // argument.
            if (sender.PopUpIsVisible.Value)
            {
                _popUpVisibleSet.Add(sender);
            }
            else
            {
                _popUpVisibleSet.Remove(sender);
            }

            UpdatePopUpVisibility();
        }


        void CollectionChangedRemoveButtons(IEnumerable buttons)
        {
            // Removal is deferred to a second loop because on a reset the enumerated collection is
            // _hookedToEvent itself, which cannot be changed while it is being enumerated.
            IList<AToolBarButtonViewModel> toRemove = new List<AToolBarButtonViewModel>();
            foreach (AToolBarButtonViewModel controlBoxButton in buttons)
            {
                controlBoxButton.ToolBar = null;

                IPopUpViewModelProviderViewModel popUpViewModelProvider = controlBoxButton as IPopUpViewModelProviderViewModel;
                if (popUpViewModelProvider != null)
                {
                    popUpViewModelProvider.PopUpIsVisibleChanged -= PopUpViewModelProvider_PopUpIsVisibleChanged;
                    if (_popUpVisibleSet.Contains(controlBoxButton))
                    {
                        _popUpVisibleSet.Remove(controlBoxButton);
                    }
                }

                toRemove.Add(controlBoxButton);
            }

            foreach (AToolBarButtonViewModel controlBoxButton in toRemove)
            {
                _hookedToEvent.Remove(controlBoxButton);
            }

            // Removing a button with an open pop-up may empty the visible set, so visibility is
            // recomputed after each removal.
            UpdatePopUpVisibility();
        }


        void UpdatePopUpVisibility()
        {
            bool oldValue = _popUpVisible;
            // Visible while any pop-up is open; for example, with two open, closing one keeps this
            // true and closing the second turns it false.
            _popUpVisible = _popUpVisibleSet.Count > 0;
            if (oldValue == _popUpVisible)
            {
                return;
            }
            // The child toolbars and the notification are updated only when the aggregate value
            // actually flips.
            SetEnabledRecursive(!PopUpVisible);
            FirePropertyChanged("PopUpVisible");
        }


        public bool PopUpVisible
        {
            get { return _popUpVisible; }
        }
    }
}
