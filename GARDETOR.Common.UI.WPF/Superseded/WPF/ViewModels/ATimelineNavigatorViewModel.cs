/*
 * Drives a timeline of items held by an ITimelineNavigator. The view model and its four button
 * view models each subscribe to the navigator's CurrentChanged event, so one change of the current
 * item updates the buttons' enabled state, the "current / total" counter and the displayed view.
 * The Changed event keeps the item count up to date and, when the constructor flag asks for it,
 * makes the last item current after an add or insert. The view for the current item is produced by
 * CreateNewView on the dispatcher's thread. A click on the show-current button raises ShowCurrent
 * with the navigator's current item.
 */
using System;
using System.Windows;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Global.Core.TaskManagement;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public partial class ATimelineNavigatorViewModel<T> : AViewModel
    {
        /// <summary>
        /// Back button. Like the other three buttons, it stays disabled until the navigator first
        /// raises CurrentChanged, and is then enabled only while an earlier item exists.
        /// </summary>
        public class ButtonBackwardViewModel : AButtonViewModel
        {
            private ITimelineNavigator<T> _timeLineNavigator;
            public ButtonBackwardViewModel(IBasicFrame basicFrame, ITimelineNavigator<T> timeLineNavigator) : base(basicFrame)
            {
                _timeLineNavigator = timeLineNavigator;
                _timeLineNavigator.CurrentChanged += new TimelineNavigatorCurrentChanged<T>(_timeLineNavigator_CurrentChanged);
                this.LabelText = "\uE901";
                this.IsEnabled = false;
            }
            private void _timeLineNavigator_CurrentChanged(ITimelineNavigator<T> sender, T current)
            {
                this.IsEnabled = _timeLineNavigator.CurrentIndex > 0;
            }
            public override void Execute(object sender, System.Windows.RoutedEventArgs eventArgs)
            {
                _timeLineNavigator.Back();
            }
        }
        /// <summary>
        /// Forward button, re-evaluated on every CurrentChanged of the shared navigator.
        /// </summary>
        public class ButtonForwardViewModel : AButtonViewModel
        {
            private ITimelineNavigator<T> _timeLineNavigator;
            public ButtonForwardViewModel(IBasicFrame basicFrame, ITimelineNavigator<T> timeLineNavigator) : base(basicFrame)
            {
                _timeLineNavigator = timeLineNavigator;
                _timeLineNavigator.CurrentChanged += new TimelineNavigatorCurrentChanged<T>(_timeLineNavigator_CurrentChanged);
                this.LabelText = "\uE902";
                this.IsEnabled = false;
            }
            private void _timeLineNavigator_CurrentChanged(ITimelineNavigator<T> sender, T current)
            {
                // Enabled only when a later item exists. With 4 items and current index 3, 3 < 3
                // is false, so the button is disabled; at index 2 it is enabled.
                this.IsEnabled = (_timeLineNavigator.CurrentIndex < _timeLineNavigator.TimelineItemCount - 1);
            }
            public override void Execute(object sender, System.Windows.RoutedEventArgs eventArgs)
            {
                _timeLineNavigator.Forward();
            }
        }
        public class ButtonRemoveViewModel : AButtonViewModel
        {
            private ITimelineNavigator<T> _timeLineNavigator;
            public ButtonRemoveViewModel(IBasicFrame basicFrame, ITimelineNavigator<T> timeLineNavigator) : base(basicFrame)
            {
                _timeLineNavigator = timeLineNavigator;
                _timeLineNavigator.CurrentChanged += new TimelineNavigatorCurrentChanged<T>(_timeLineNavigator_CurrentChanged);
                this.LabelText = "\uE91B";
                this.IsEnabled = false;
            }
            private void _timeLineNavigator_CurrentChanged(ITimelineNavigator<T> sender, T current)
            {
                // Enabled whenever there is a current item, whatever its position.
                this.IsEnabled = (current != null);
            }
            public override void Execute(object sender, System.Windows.RoutedEventArgs eventArgs)
            {
                _timeLineNavigator.RemoveCurrent();
            }
        }
        public class ButtonShowCurrentViewModel : AButtonViewModel
        {
            private ITimelineNavigator<T> _timeLineNavigator;
            /// <summary>
            /// Fixed prefix kept in front of every label this button shows; SetElementLabelText
            /// appends the current view's label to it.
            /// </summary>
            private string _labelShow = "\uE91F ";
            public ButtonShowCurrentViewModel(IBasicFrame basicFrame, ITimelineNavigator<T> timeLineNavigator) : base(basicFrame)
            {
                _timeLineNavigator = timeLineNavigator;
                _timeLineNavigator.CurrentChanged += new TimelineNavigatorCurrentChanged<T>(_timeLineNavigator_CurrentChanged);
                this.IsEnabled = false;
                this.LabelText = _labelShow;
            }
            private void _timeLineNavigator_CurrentChanged(ITimelineNavigator<T> sender, T current)
            {
                this.IsEnabled = (current != null);
            }
            public void SetElementLabelText(string labelText)
            {
                this.LabelText = _labelShow + labelText;
            }
            /// <summary>
            /// Does nothing itself; the owning view model reacts through the Clicked event it
            /// subscribes to in its constructor.
            /// </summary>
            public override void Execute(object sender, System.Windows.RoutedEventArgs eventArgs)
            {

            }
        }
        public delegate void ShowCurrentElementDelegate(T current);
        /// <summary>
        /// Raised with whatever the navigator reports as current at the moment the show-current
        /// button is clicked.
        /// </summary>
        public event ShowCurrentElementDelegate ShowCurrent;
        ITimelineNavigator<T> _timeLineNavigator;
        /// <summary>
        /// When true, an added or inserted item makes the navigator jump to its last position (see
        /// _timeLineNavigator_Changed).
        /// </summary>
        bool _activateAddedItemAsCurrent;
        public ATimelineNavigatorViewModel(IBasicFrame basicFrame, ITimelineNavigator<T> timeLineNavigator, bool activateAddedItemAsCurrent) : base(basicFrame)
        {
            _activateAddedItemAsCurrent = activateAddedItemAsCurrent;
            _timeLineNavigator = timeLineNavigator;
            _timeLineNavigator.Changed += new TimelineNavigatorChanged<T>(_timeLineNavigator_Changed);
            _timeLineNavigator.CurrentChanged += new TimelineNavigatorCurrentChanged<T>(_timeLineNavigator_CurrentChanged);
            this.ButtonBackward = new ButtonBackwardViewModel(BasicFrame, _timeLineNavigator);
            this.ButtonForward = new ButtonForwardViewModel(BasicFrame, _timeLineNavigator);
            this.ButtonRemove = new ButtonRemoveViewModel(BasicFrame, _timeLineNavigator);
            this.ButtonShowCurrent = new ButtonShowCurrentViewModel(BasicFrame, _timeLineNavigator);
            this.ButtonShowCurrent.Clicked += new ALabelViewModelClicked(ButtonShowCurrent_Clicked);
        }

        private void _timeLineNavigator_CurrentChanged(ITimelineNavigator<T> sender, T current)
        {
            // Converts the navigator's zero-based index into the one-based number shown, so index
            // 2 of 5 items reads "3 / 5". Only IndexOfTotal is announced, not CurrentIndex.
            this.CurrentIndex = sender.CurrentIndex + 1;
            this.FirePropertyChanged("IndexOfTotal");
            ChangeCurrentView(current);
        }
        private delegate void ChangeCurrentViewDelegate(T newCurrent);
        private void ChangeCurrentView(T newCurrent)
        {
            // When called from a thread without access to ApplicationMainThreadDispatcher, the
            // method re-enters itself through Invoke and returns. This way the FrameworkElement
            // view is always created and assigned on the dispatcher's thread.
            if (!ApplicationMainThreadDispatcher.CheckAccess())
            {
                ApplicationMainThreadDispatcher.Invoke(new ChangeCurrentViewDelegate(ChangeCurrentView), newCurrent);
                return;
            }
            if (newCurrent == null)
            {
                this.CurrentView = null;
                this.CurrentViewLabelText = "";
                this.CurrentViewVisible = false;
            }
            else
            {
                string currentViewLabelText;
                // CreateNewView builds the element for the item and supplies its label through the
                // out parameter. Assigning the label also refreshes the show-current button's
                // text.
                this.CurrentView = CreateNewView(newCurrent, out currentViewLabelText);
                this.CurrentViewLabelText = currentViewLabelText;
                this.CurrentViewVisible = true;
            }
            // These notifications are raised unconditionally because the private setters store
            // values silently and skip unchanged ones.
            this.FirePropertyChanged("CurrentViewLabelText");
            this.FirePropertyChanged("CurrentViewVisible");
            this.FirePropertyChanged("CurrentView");
        }
        /// <summary>
        /// Text such as "3 / 5", built from the one-based CurrentIndex and ItemCount. It is
        /// recomputed on every read and announced whenever either part changes.
        /// </summary>
        public string IndexOfTotal
        {
            get
            {
                return this.CurrentIndex + " / " + this.ItemCount;
            }
        }
        public int CurrentIndex { get; private set; }
        public int ItemCount { get; private set; }
        FrameworkElement _currentView;
        public FrameworkElement CurrentView
        {
            get
            {
                return _currentView;
            }
            private set
            {
                if (_currentView == value)
                    return;
                _currentView = value;
            }
        }
        string _currentViewLabelText = "";
        public string CurrentViewLabelText
        {
            get
            {
                return _currentViewLabelText;
            }
            private set
            {
                // Equal text returns early, so the show-current button is only relabelled on a
                // real change.
                if (_currentViewLabelText.Equals(value))
                    return;
                _currentViewLabelText = value;
                this.ButtonShowCurrent.SetElementLabelText(_currentViewLabelText);
            }
        }
        bool _currentViewVisible = true;
        public bool CurrentViewVisible
        {
            get
            {
                return _currentViewVisible;
            }
            private set
            {
                if (_currentViewVisible.Equals(value))
                    return;
                _currentViewVisible = value;
            }
        }
        public ButtonBackwardViewModel ButtonBackward { get; }
        public ButtonForwardViewModel ButtonForward { get; }
        public ButtonRemoveViewModel ButtonRemove { get; }
        public ButtonShowCurrentViewModel ButtonShowCurrent { get; }
        private void ButtonShowCurrent_Clicked(ALabelViewModel sender)
        {
            // A click with no subscribers is ignored.
            if (ShowCurrent == null)
                return;
            ShowCurrent(_timeLineNavigator.Current);
        }
        private void _timeLineNavigator_Changed(ITimelineNavigator<T> sender, T element, TimelineNavigatorChangeReason reason)
        {
            // Every change, including removals and clears, refreshes the item count and the
            // counter text.
            this.ItemCount = sender.TimelineItemCount;
            this.FirePropertyChanged("IndexOfTotal");
            switch (reason)
            {
                case TimelineNavigatorChangeReason.Add:
                case TimelineNavigatorChangeReason.Insert:
                    // Nothing moves when activation is off or the last item is already current.
                    // Otherwise the last index becomes current: with current index 1 and an add
                    // that makes 4 items, CurrentIndex becomes 3. For Insert as well, the last
                    // index is the one chosen.
                    if (!_activateAddedItemAsCurrent || sender.CurrentIndex == sender.TimelineItemCount - 1)
                        break;
                    sender.CurrentIndex = sender.TimelineItemCount - 1;
                    break;
                // Removals and clears only update the count above.
                case TimelineNavigatorChangeReason.Remove:
                case TimelineNavigatorChangeReason.Clear:
                    break;
            }
        }
    }
}
