/*
 * An ICommand whose executability is a flag changed through SetCanExecute; running it raises
 * Executed asynchronously. SetCanExecute marshals onto the application main-thread dispatcher,
 * updates the flag only when it changes, and then raises CanExecuteChanged so bound controls query
 * CanExecute again. Both CanExecute and Execute ignore the parameter.
 */
using System;
using System.Windows.Input;
using GARDETOR.Common.Core;
using GARDETOR.Common.Core.TaskManagement;
using ICommand = System.Windows.Input.ICommand;


namespace GARDETOR.Common.UI.WPF.ViewModels
{
    public class SimpleCommand : ICommand, IBasic
    {
        private delegate void SetCanExecuteDelegate(bool canExecute);

        IBasicFrame _basicFrame;
        /// <summary>
        /// An accessor to the instance of BasicFrame corresponding to this class.
        /// </summary>
        public IBasicFrame BasicFrame
        {
            get
            {
                // Creates a default frame on first access when none has been set.
                if (_basicFrame == null)
                {
                    _basicFrame = Global.Core.BasicFrameFactory.Create();
                }
                return _basicFrame;
            }
            set
            {
                // Does not store value; it hands it to UpdateClass on the current frame, creating
                // a default frame first if needed.
                BasicFrame.UpdateClass(value);
            }
        }

        /// <summary>
        /// Starts true, so a new command can run until SetCanExecute(false).
        /// </summary>
        private bool _canExecute = true;

        public SimpleCommand(IBasicFrame basicFrame)
        {
            BasicFrame = basicFrame;
        }

        public event EventHandler CanExecuteChanged;
        public event EventHandler Executed;

        public bool CanExecute(object parameter)
        {
            return _canExecute;
        }

        public void Execute(object parameter)
        {
            try
            {
                if (Executed != null)
                {
                    // BeginInvoke runs the handlers on a thread-pool thread, so Execute returns
                    // before they finish and handlers that touch the UI must marshal themselves;
                    // their exceptions do not reach this catch.
                    Executed.BeginInvoke(this, null, null, null);
                }
            }
            catch (Exception ex)
            {
                BasicFrame.EH.HandleException(ex);
            }
        }

        public void SetCanExecute(bool canExecute)
        {
            if (!Global.Core.TaskManagement.ApplicationMainThreadDispatcher.CheckAccess())
            {
                Global.Core.TaskManagement.ApplicationMainThreadDispatcher.Invoke(new SetCanExecuteDelegate(SetCanExecute), canExecute);
                return;
            }
            // Example: while the flag is already true, SetCanExecute(true) returns without raising
            // CanExecuteChanged.
            if (_canExecute == canExecute)
            {
                return;
            }
            try
            {
                _canExecute = canExecute;
                if (CanExecuteChanged != null)
                {
                    CanExecuteChanged(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                BasicFrame.EH.HandleException(ex);
            }
        }
    }
}
