/*
 * Adapts a project command to the WPF command interface. Executed and Executing are re-raised with
 * the wrapped command as sender, and validity changes become CanExecuteChanged. Execution
 * requested from the application main thread is moved to a new thread; the WPF parameter is never
 * passed on.
 */
using System;
using GARDETOR.Common.Core.Data;
using GARDETOR.Common.Core.Data.Validation;
using ICommandWindows = System.Windows.Input.ICommand;

namespace GARDETOR.Common.Core.TaskManagement
{
    internal class CommandWrapper : ICommandWindows, ICommand
    {
        private ICommand _wrappedCommand;

        public CommandWrapper(ICommand command)
        {
            _wrappedCommand = command;

            _wrappedCommand.Executed+=   _wrappedCommand_Executed;
            _wrappedCommand.Executing+=   _wrappedCommand_Executing;

            // A command without a validity observable raises no CanExecuteChanged and always
            // counts as executable.
            if (_wrappedCommand.ValidityObservable != null)
            {
                _wrappedCommand.ValidityObservable.IsValidChanged+=   ValidityObservable_IsValidChanged;
            }
        }

        public GARDETOR.Common.Core.IBasicFrame BasicFrame
        {
            get
            {
                return _wrappedCommand.BasicFrame;
            }
            set
            {
                _wrappedCommand.BasicFrame = value;
            }
        }

        public GARDETOR.Common.Core.Data.Validation.IValidityObservable ValidityObservable
        {
            get 
            { 
                return _wrappedCommand.ValidityObservable; 
            }
        }

        public bool CanExecute(object parameter)
        {
            // The parameter is ignored: the command is executable when there is no observable or
            // the observable reports valid.
            return this.ValidityObservable == null || this.ValidityObservable.IsValid;
        }

        public void Execute()
        {
            _wrappedCommand.Execute();
        }

        public void Execute(object parameter)
        {
            // On the main thread the work starts on a new thread and this call returns at once;
            // from any other thread it runs synchronously. Both paths call the parameterless
            // Execute.
            if (GARDETOR.Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                GARDETOR.Global.Core.TaskManagement.ThreadFactory.Create(new ThreadStart(this.Execute)).Start();
                return;
            }

            this.Execute();
        }

        private void _wrappedCommand_Executed(ICommand sender, EventArgs e)
        {
            if (this.Executed != null)
            {
                this.Executed(sender, e);
            }
        }

        private void _wrappedCommand_Executing(ICommand sender, EventArgsCancelable e)
        {
            if (this.Executing != null)
            {
                this.Executing(sender, e);
            }
        }

        private void ValidityObservable_IsValidChanged(IValidityObservable sender, bool isValid)
        {
            if (this.CanExecuteChanged != null)
            {
                // The sender is this wrapper and the validity value is dropped, since the WPF
                // event carries no state.
                this.CanExecuteChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler CanExecuteChanged;

        public event GARDETOR.Common.Core.TaskManagement.CommandExecuted Executed;

        public event GARDETOR.Common.Core.TaskManagement.CommandExecuting Executing;
    }
}
