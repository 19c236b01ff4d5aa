/*
 * Adapts a WPF command to the project's command interface. Execution is checked against the
 * wrapped command's CanExecute, announced through a cancelable Executing event, run on the wrapped
 * command and then reported by Executed. The wrapped command's CanExecuteChanged is forwarded, and
 * a nested observable turns the same signal into validity changes. The basic frame is created on
 * first use and updated rather than replaced.
 */
using System;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;
using ICommandWindows = System.Windows.Input.ICommand;

namespace GARDETOR.Common.Core.TaskManagement
{
    internal class CommandWindowsWrapper : ICommand, ICommandWindows
    {
        private GARDETOR.Common.Core.IBasicFrame _basicFrame;
        private ICommandWindows _wrappedCommandWindows;

        public GARDETOR.Common.Core.IBasicFrame BasicFrame
        {
            get
            {
                if (_basicFrame == null)
                {
                    _basicFrame = GARDETOR.Global.Core.BasicFrameFactory.Create();
                }

                return _basicFrame;
            }
            set
            {
                this.BasicFrame.UpdateClass(value);
            }
        }

        public CommandWindowsWrapper(GARDETOR.Common.Core.IBasicFrame basicFrame, ICommandWindows commandWindows)
        {
            // Goes through the setter, so a default frame is created first and then updated from
            // basicFrame.
            this.BasicFrame = basicFrame;

            _wrappedCommandWindows = commandWindows;
            // From here on, the wrapped command's event holds a reference to this wrapper.
            _wrappedCommandWindows.CanExecuteChanged+=   _wrappedCommandWindows_CanExecuteChanged;

            this.ValidityObservable = new CommandWindowsValidityObservable(_wrappedCommandWindows);
        }

        public GARDETOR.Common.Core.Data.Validation.IValidityObservable ValidityObservable
        {
            get; 
        }

        void _wrappedCommandWindows_CanExecuteChanged(object sender, EventArgs e)
        {
            if (this.CanExecuteChanged != null)
            {
                // Forwarded with the original sender, not this wrapper.
                this.CanExecuteChanged(sender, e);
            }
        }

        public bool CanExecute(object parameter)
        {
            return _wrappedCommandWindows.CanExecute(parameter);
        }

        public void Execute()
        {
            this.Execute(null);
        }

        public void Execute(object parameter)
        {
            // Nothing is raised when the wrapped command cannot run.
            if (CanExecute(parameter) == false)
            {
                return;
            }

            EventArgsCancelable executingEventArgs = new EventArgsCancelable();

            if (this.Executing != null)
            {
                this.Executing(this, executingEventArgs);
            }

            // Any Executing handler can set Cancel; the wrapped command then does not run and
            // Executed is not raised.
            if (executingEventArgs.Cancel)
            {
                return;
            }

            // An exception thrown here skips Executed.
            _wrappedCommandWindows.Execute(parameter);

            if (this.Executed != null)
            {
                this.Executed(this, EventArgs.Empty);
            }
        }

        public event TaskManagement.CommandExecuted Executed;

        public event TaskManagement.CommandExecuting Executing;

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Validity is the wrapped command's CanExecute with a null parameter, so a command that
        /// depends on its parameter is judged for null.
        /// </summary>
        private class CommandWindowsValidityObservable : IValidityObservable
        {
            private ICommandWindows _commandWindows;

            public CommandWindowsValidityObservable(ICommandWindows commandWindows)
            {
                _commandWindows = commandWindows;

                _commandWindows.CanExecuteChanged += _commandWindows_CanExecuteChanged;
            }

           void _commandWindows_CanExecuteChanged(object sender, EventArgs e)
            {
                if (this.IsValidChanged != null)
                {
                    // Raised on every CanExecuteChanged with the value read at that moment, even
                    // if it did not change.
                    this.IsValidChanged(this, this.IsValid);
                }
            }

            public bool IsValid
            {
                get
                {
                    return _commandWindows.CanExecute(null);
                }
            }

            public event GARDETOR.Common.Core.Data.Validation.ValidityObservableIsValidChanged IsValidChanged;
        }
    }
}
