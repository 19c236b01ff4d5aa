/*
 * Presents an ITimelineNavigator as a paged viewer: one current view at a time, an "index / total"
 * label, and backward, forward, remove, remove-all and show-current buttons. The navigator's
 * CurrentChanged event drives the display: the index is refreshed and ChangeCurrentView swaps in a
 * cached or newly created view for the new item on the application main thread. The Changed event
 * keeps the item count and the view cache consistent with removals, clears and modifications. Each
 * nested button keeps its own subscription to CurrentChanged to update its enabled state and calls
 * the matching navigator operation when executed. Subclasses supply the views by overriding
 * CreateNewView.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.UI.ViewModels;

#endregion

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class ATimelineNavigatorViewModel<T> : AViewModel
    {
        ITimelineNavigator<T> _timeLineNavigator;
        FrameworkElement _currentView;
        /// <summary>
        /// Cache of views built by CreateNewView, keyed by timeline item, pairing each view with
        /// its label text so revisiting an item reuses both.
        /// </summary>
        Dictionary<T, Tuple<FrameworkElement, String>> _viewDictionary = new Dictionary<T, Tuple<FrameworkElement, String>>();
        string _currentViewLabelText = "";
        bool _currentViewVisible = true;


        public ATimelineNavigatorViewModel(IBasicFrame basicFrame, ITimelineNavigator<T> timeLineNavigator, bool activateAddedItemAsCurrent) : base(basicFrame)
        {
            // Passed straight to the navigator, so whether newly added items become current is
            // decided by the navigator.
            timeLineNavigator.AlwaysSetAddedItemAsCurrent = activateAddedItemAsCurrent;
            _timeLineNavigator = timeLineNavigator;
            _timeLineNavigator.Changed += _timeLineNavigator_Changed;
            _timeLineNavigator.CurrentChanged += _timeLineNavigator_CurrentChanged;
            ButtonBackward = new ButtonBackwardViewModel(BasicFrame, _timeLineNavigator);
            ButtonForward = new ButtonForwardViewModel(BasicFrame, _timeLineNavigator);
            ButtonRemove = new ButtonRemoveViewModel(BasicFrame, _timeLineNavigator);
            ButtonRemoveAll = new ButtonRemoveAllViewModel(BasicFrame, _timeLineNavigator);
            ButtonShowCurrent = new ButtonShowCurrentViewModel(BasicFrame, _timeLineNavigator);
            // Show-current is the only button whose Executed event the outer class handles; it is
            // forwarded as the ShowCurrent event.
            ButtonShowCurrent.Executed += ButtonShowCurrent_Executed;
        }


        void _timeLineNavigator_CurrentChanged(ITimelineNavigator<T> sender, T current)
        {
            // Converts the navigator's zero-based index to the one-based number shown; for
            // example, index 0 with 3 items displays "1 / 3".
            CurrentIndex = sender.CurrentIndex + 1;
            FirePropertyChanged("IndexOfTotal");
            ChangeCurrentView(current);
        }

        void ChangeCurrentView(T newCurrent)
        {
            // Navigator events may arrive on any thread, so the call is re-sent synchronously to
            // the main-thread dispatcher and the off-thread call returns without touching UI
            // state.
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new ChangeCurrentViewDelegate(ChangeCurrentView), new object[] { newCurrent });
                return;
            }

            // A null current item hides the view area and clears the label instead of creating a
            // view.
            if (newCurrent == null)
            {
                CurrentView = null;
                CurrentViewLabelText = "";
                CurrentViewVisible = false;
            }
            else
            {
                String currentViewLabelText;
                FrameworkElement currentView = null;
                if (_viewDictionary.ContainsKey(newCurrent))
                {
                    var tuple = _viewDictionary[newCurrent];
                    currentView = tuple.Item1;
                    currentViewLabelText = tuple.Item2;
                }
                else
                {
                    // Only items not yet cached reach CreateNewView, and its result is stored so
                    // the same item is built once until the cache is cleared.
                    currentView = CreateNewView(newCurrent, out currentViewLabelText);
                    _viewDictionary.Add(newCurrent, new Tuple<FrameworkElement, String>(currentView, currentViewLabelText));
                }
                CurrentView = currentView;
                CurrentViewLabelText = currentViewLabelText;
                CurrentViewVisible = true;
            }
            
            // CurrentView and CurrentViewVisible setters raise no notification themselves, so all
            // three properties are announced here after every change, even when the values are
            // unchanged.
            FirePropertyChanged("CurrentViewLabelText");
            FirePropertyChanged("CurrentViewVisible");
            FirePropertyChanged("CurrentView");
        }

        /// <summary>
        /// Subclasses must override this to build the view and its label for an item; the base
        /// implementation throws NotImplementedException.
        /// </summary>
        protected virtual FrameworkElement CreateNewView(T newCurrent, out String currentViewLabelText)
        {
            throw new NotImplementedException();
        }


        public String IndexOfTotal
        {
            get { return CurrentIndex + " / " + ItemCount; }
        }


        public int CurrentIndex { get; private set; }
        public int ItemCount { get; private set; }


        public FrameworkElement CurrentView
        {
            get { return _currentView; }
            private set
            {
                if (_currentView == value)
                {
                    return;
                }
                _currentView = value;
            }
        }


        public String CurrentViewLabelText
        {
            get { return _currentViewLabelText; }
            private set
            {
                if (_currentViewLabelText.Equals(value))
                {
                    return;
                }
                _currentViewLabelText = value;
                // Keeps the show-current button's caption equal to the current view's label.
                ButtonShowCurrent.SetElementLabelText(_currentViewLabelText);
            }
        }


        public bool CurrentViewVisible
        {
            get { return _currentViewVisible; }
            private set
            {
                if (_currentViewVisible.Equals(value))
                {
                    return;
                }
                _currentViewVisible = value;
            }
        }


        public ButtonBackwardViewModel ButtonBackward { get; }
        public ButtonForwardViewModel ButtonForward { get; }
        public ButtonRemoveViewModel ButtonRemove { get; }
        public ButtonRemoveAllViewModel ButtonRemoveAll { get; }
        public ButtonShowCurrentViewModel ButtonShowCurrent { get; }


        /// <summary>
        /// Raised by the show-current button with the navigator's current item; with no subscribers
        /// the click has no effect.
        /// </summary>
        public delegate void ShowCurrentElementDelegate(T current);
        public event ShowCurrentElementDelegate ShowCurrent;


        void ButtonShowCurrent_Executed(IExecutableViewModel sender, EventArgs e)
        {
            if (ShowCurrent != null)
            {
                ShowCurrent(_timeLineNavigator.Current);
            }
        }


        void _timeLineNavigator_Changed(ITimelineNavigator<T> sender, T element, TimelineNavigatorChangeReason reason)
        {
            // Every change refreshes the total, so the "index / total" text updates even when the
            // current item stays the same.
            ItemCount = sender.TimelineItemCount;
            FirePropertyChanged("IndexOfTotal");
            switch (reason)
            {
                case TimelineNavigatorChangeReason.Removed:
                    if (element != null && _viewDictionary.ContainsKey(element))
                    {
                        _viewDictionary.Remove(element);
                    }
                    break;
                // Clearing drops every cached view; new views are created the next time items
                // become current.
                case TimelineNavigatorChangeReason.Cleared:
                    _viewDictionary.Clear();
                    break;
                // A modification discards all cached views except the current one, which is kept
                // so the visible view is not rebuilt; the other items get new views when
                // revisited.
                case TimelineNavigatorChangeReason.Modified:
                    Tuple<FrameworkElement, String> currentElement = null;
                    if (sender.Current != null && _viewDictionary.ContainsKey(sender.Current))
                    {
                        currentElement = _viewDictionary[sender.Current];
                    }
                    _viewDictionary.Clear();
                    if (currentElement != null)
                    {
                        _viewDictionary.Add(sender.Current, currentElement);
                    }
                    break;
            }
        }


        public class ButtonBackwardViewModel : AButtonViewModel
        {
            ITimelineNavigator<T> _timeLineNavigator;


            public ButtonBackwardViewModel(IBasicFrame basicFrame, ITimelineNavigator<T> timeLineNavigator) : base(basicFrame)
            {
                _timeLineNavigator = timeLineNavigator;
                _timeLineNavigator.CurrentChanged += _timeLineNavigator_CurrentChanged;
                LabelText = "\ue901";
                IsEnabled = false;
            }


            void _timeLineNavigator_CurrentChanged(ITimelineNavigator<T> sender, T current)
            {
                // Back is possible only when the current item is not the first one.
                IsEnabled = _timeLineNavigator.CurrentIndex > 0;
            }


            protected override void ExecuteInternal(ExecuteInternalEventArgs e)
            {
                _timeLineNavigator.Back();
            }
        }


        public class ButtonForwardViewModel : AButtonViewModel
        {
            ITimelineNavigator<T> _timeLineNavigator;


            public ButtonForwardViewModel(IBasicFrame basicFrame, ITimelineNavigator<T> timeLineNavigator) : base(basicFrame)
            {
                _timeLineNavigator = timeLineNavigator;
                _timeLineNavigator.CurrentChanged += _timeLineNavigator_CurrentChanged;
                LabelText = "\ue902";
                IsEnabled = false;
            }


            void _timeLineNavigator_CurrentChanged(ITimelineNavigator<T> sender, T current)
            {
                // Forward is possible only before the last item; for example, with 3 items index 1
                // enables it and index 2 disables it.
                IsEnabled = _timeLineNavigator.CurrentIndex < (_timeLineNavigator.TimelineItemCount - 1);
            }


            protected override void ExecuteInternal(ExecuteInternalEventArgs e)
            {
                _timeLineNavigator.Forward();
            }
        }


        public class ButtonRemoveViewModel : AButtonViewModel
        {
            ITimelineNavigator<T> _timeLineNavigator;


            public ButtonRemoveViewModel(IBasicFrame basicFrame, ITimelineNavigator<T> timeLineNavigator) : base(basicFrame)
            {
                _timeLineNavigator = timeLineNavigator;
                _timeLineNavigator.CurrentChanged += _timeLineNavigator_CurrentChanged;
                LabelText = "\ue91b";
                IsEnabled = false;
            }


            void _timeLineNavigator_CurrentChanged(ITimelineNavigator<T> sender, T current)
            {
                // Remove is enabled whenever there is a current item.
                IsEnabled = current != null;
            }


            protected override void ExecuteInternal(ExecuteInternalEventArgs e)
            {
                _timeLineNavigator.RemoveCurrent();
            }
        }


        public class ButtonRemoveAllViewModel : AButtonViewModel
        {
            ITimelineNavigator<T> _timeLineNavigator;

            public ButtonRemoveAllViewModel(IBasicFrame basicFrame, ITimelineNavigator<T> timeLineNavigator) : base(basicFrame)
            {
                _timeLineNavigator = timeLineNavigator;
                _timeLineNavigator.CurrentChanged += _timeLineNavigator_CurrentChanged;
                LabelText = "xAll";
                IsEnabled = false;
            }


            void _timeLineNavigator_CurrentChanged(ITimelineNavigator<T> sender, T current)
            {
                // Remove-all uses the same rule as remove: it is enabled only while there is a
                // current item.
                IsEnabled = current != null;
            }


            protected override void ExecuteInternal(ExecuteInternalEventArgs e)
            {
                _timeLineNavigator.Clear();
            }
        }


        public class ButtonShowCurrentViewModel : AButtonLocateViewModel
        {
            ITimelineNavigator<T> _timeLineNavigator;


            public ButtonShowCurrentViewModel(IBasicFrame basicFrame, ITimelineNavigator<T> timeLineNavigator) : base(basicFrame)
            {
                _timeLineNavigator = timeLineNavigator;
                _timeLineNavigator.CurrentChanged += _timeLineNavigator_CurrentChanged;
                IsEnabled = false;
            }


            void _timeLineNavigator_CurrentChanged(ITimelineNavigator<T> sender, T current)
            {
                IsEnabled = current != null;
            }


            public void SetElementLabelText(String labelText)
            {
                LabelText = labelText;
            }


            /// <summary>
            /// Intentionally empty: the outer view model handles the Executed event and raises
            /// ShowCurrent.
            /// </summary>
            protected override void ExecuteInternal(ExecuteInternalEventArgs e)
            {
            }
        }


        /// <summary>
        /// Matches ChangeCurrentView so it can be passed to the dispatcher's Invoke.
        /// </summary>
        delegate void ChangeCurrentViewDelegate(T newCurrent);
    }
}
