/*
 * Drives a progress overlay for a running task, showing its name and latest message and offering
 * OK and Cancel buttons. A subclass calls StartTask with a task to subscribe to its messages and
 * its waiting-for-input flag and to make the overlay enabled, then calls FinishTask with the same
 * task to unsubscribe and disable it. The nested button view models do nothing when executed
 * themselves. Their Executed events are routed to the virtual ButtonOKClicked and
 * ButtonCancelClicked hooks. Their IsEnabled changes are mirrored into ButtonOKEnabled and
 * ButtonCancelEnabled with change notification.
 */
using System;
using System.ComponentModel;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.TaskManagement;
using GARDETOR.Common.UI.ViewModels;
using SysThread = System.Threading;

namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class ATaskViewModel : AViewModel
    {
        /// <summary>
        /// Child button view models created once in the constructor and exposed through ButtonOK
        /// and ButtonCancel; both fields are only assigned there.
        /// </summary>
        OverlayTaskButtonOKViewModel _buttonOKViewModel;
        OverlayTaskButtonCancelViewModel _buttonCancelViewModel;
        string _messageText = "";
        string _taskName = "";


        /// <summary>
        /// Wires both buttons before anything else so clicks and enable changes reach this class,
        /// then starts hidden and disabled until StartTask runs.
        /// </summary>
        public ATaskViewModel(IBasicFrame basicFrame) : base(basicFrame)
        {
            _buttonOKViewModel = new OverlayTaskButtonOKViewModel(BasicFrame);
            _buttonOKViewModel.Executed += _buttonOKViewModel_Executed;
            _buttonOKViewModel.PropertyChanged += _buttonOKViewModel_PropertyChanged;
            _buttonCancelViewModel = new OverlayTaskButtonCancelViewModel(BasicFrame);
            _buttonCancelViewModel.Executed += _buttonCancelViewModel_Executed;
            _buttonCancelViewModel.PropertyChanged += _buttonCancelViewModel_PropertyChanged;
            HideIfDisabled = true;
            IsEnabled = false;
        }


        protected void StartTask(ITask task)
        {
            // Seed the display from the task's current state, because messages posted before
            // subscription would otherwise never be shown; only the newest message is used.
            TaskName = task.Name;
            if (task.Messages.Count > 0)
            {
                MessageText = task.Messages[task.Messages.Count - 1] as string;
            }
            // Subscriptions made here must be undone by FinishTask with the same task instance, or
            // the task keeps raising into this view model.
            task.OnTaskMessage += Task_OnTaskMessage;
            task.WaitingForInputToFinishCurrentStep.ValueChanged += WaitingForInputToFinishCurrentStep_ValueChanged;
            // OK is usable only while the task is waiting for input; the ValueChanged handler
            // keeps it in step afterwards.
            _buttonOKViewModel.IsEnabled = task.WaitingForInputToFinishCurrentStep.Value;
            IsEnabled = true;
        }


        protected void FinishTask(ITask task)
        {
            task.OnTaskMessage -= Task_OnTaskMessage;
            task.WaitingForInputToFinishCurrentStep.ValueChanged -= WaitingForInputToFinishCurrentStep_ValueChanged;
            // TaskName and MessageText are left as they were, so the last message stays in the
            // properties after the task finishes.
            IsEnabled = false;
        }


        void WaitingForInputToFinishCurrentStep_ValueChanged(IProperty<bool> property, bool newValue, bool oldValue)
        {
            _buttonOKViewModel.IsEnabled = newValue;
        }


        /// <summary>
        /// Updates the name as well as the message, so the overlay follows whichever task raised
        /// the event.
        /// </summary>
        void Task_OnTaskMessage(ITask sender, String message)
        {
            TaskName = sender.Name;
            MessageText = message;
        }


        /// <summary>
        /// Mirrors of the child buttons' IsEnabled, kept for binding; they change only when a
        /// button raises PropertyChanged for IsEnabled, so both read true until then.
        /// </summary>
        public bool ButtonOKEnabled { get; private set; } = true;
        public bool ButtonCancelEnabled { get; private set; } = true;


        public string MessageText
        {
            get { return _messageText; }
            // Compares with the current culture and skips both the store and the notification when
            // the text is unchanged, so repeated identical messages cause no UI update.
            private set
            {
                if (_messageText.Equals(value, StringComparison.CurrentCulture))
                {
                    return;
                }
                _messageText = value;
                FirePropertyChanged("MessageText");
            }
        }


        public string TaskName
        {
            get { return _taskName; }
            private set
            {
                if (_taskName.Equals(value, StringComparison.CurrentCulture))
                {
                    return;
                }
                _taskName = value;
                FirePropertyChanged("TaskName");
            }
        }


        void _buttonOKViewModel_Executed(IExecutableViewModel sender, EventArgs e)
        {
            ButtonOKClicked();
        }


        void _buttonCancelViewModel_Executed(IExecutableViewModel sender, EventArgs e)
        {
            ButtonCancelClicked();
        }


        /// <summary>
        /// Ignores every property except IsEnabled, then copies the sender's state and notifies
        /// under the mirror property's name.
        /// </summary>
        void _buttonCancelViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "IsEnabled")
            {
                return;
            }
            ButtonCancelEnabled = (sender as AButtonViewModel).IsEnabled;
            FirePropertyChanged("ButtonCancelEnabled");
        }


        void _buttonOKViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "IsEnabled")
            {
                return;
            }
            ButtonOKEnabled = (sender as AButtonViewModel).IsEnabled;
            FirePropertyChanged("ButtonOKEnabled");
        }


        /// <summary>
        /// Called when the OK button executes; subclasses must override it, because the base
        /// implementation throws NotImplementedException.
        /// </summary>
        protected virtual void ButtonOKClicked()
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// Called when the Cancel button executes; subclasses must override it, because the base
        /// implementation throws NotImplementedException.
        /// </summary>
        protected virtual void ButtonCancelClicked()
        {
            throw new NotImplementedException();
        }


        public AButtonViewModel ButtonOK
        {
            get { return _buttonOKViewModel; }
        }


        public AButtonViewModel ButtonCancel
        {
            get { return _buttonCancelViewModel; }
        }


        internal class OverlayTaskButtonOKViewModel : AButtonViewModel
        {
            public OverlayTaskButtonOKViewModel(IBasicFrame basicFrame) : base(basicFrame)
            {
                LabelText = UI.Resources.Buttons.Ok;
            }


            /// <summary>
            /// Intentionally empty: the click is handled by the outer view model through the
            /// Executed event.
            /// </summary>
            protected override void ExecuteInternal(ExecuteInternalEventArgs e)
            {
            }
        }


        internal class OverlayTaskButtonCancelViewModel : AButtonViewModel
        {
            public OverlayTaskButtonCancelViewModel(IBasicFrame basicFrame) : base(basicFrame)
            {
                LabelText = UI.Resources.Buttons.Cancel;
            }


            protected override void ExecuteInternal(ExecuteInternalEventArgs e)
            {
            }
        }
    }
}
